/*
 * Maps a texture coordinate to a named region by sampling mapTexture there and picking the region
 * whose ColorTag is nearest in RGB. It returns that region's nameTag, or "Nothing" when the list
 * is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using yX.Injectors;

	public class TextureMap : MonoBehaviour {
		public Texture2D			mapTexture;
		
		
		[SerializeField]
		private List<Reigon> regions = new List<Reigon> ();
		
		
		[System.Serializable]
		public class Reigon {
			public string nameTag = "Nothing";
			public Color ColorTag = Color.black;
		}

		/// <summary>
		/// Picks the region whose tag alpha is nearest to alpha, logging each tag along the way. On
		/// ties the earlier index wins; an empty list gives −1.
		/// </summary>
		int FindRegionByAlphaTag(float alpha,List<Reigon> regionList)
		{
			int regionIndex = -1;
			float distMin = float.MaxValue;
			float dist = 0;
			for(int i = 0 ; i < regionList.Count ; i++)
			{
				Debug.Log(regionList[i].ColorTag);
				dist = regionList[i].ColorTag.a - alpha;
				if(Mathf.Abs(dist) < distMin)
				{
					distMin = Mathf.Abs(dist);
					regionIndex = i;
				}
			}
			return regionIndex;
		}
		

		/// <summary>
		/// Uses squared RGB distance and ignores alpha; a sample of (0.9, 0.1, 0.1) scores 0.03
		/// against red (1, 0, 0) and 0.83 against black. The strict &lt; keeps the earlier region
		/// on ties.
		/// </summary>
		int FindRegionByColorTag(Color sample,List<Reigon> regionList)
		{
			int regionIndex = -1;
			float distMin = float.MaxValue;
			Vector3 dist = Vector3.zero;
			for(int i = 0 ; i < regionList.Count ; i++)
			{
				dist.x = regionList[i].ColorTag.r - sample.r;
				dist.y = regionList[i].ColorTag.g - sample.g;
				dist.z = regionList[i].ColorTag.b - sample.b;
				if(dist.sqrMagnitude < distMin)
				{
					distMin = dist.sqrMagnitude;
					regionIndex = i;
				}
			}
			return regionIndex;
		}
		
		
		public string FindRegionByTextureCoordinate(Vector2 uv)
		{
			// Bilinear sampling can blend two region colours at a border; nearest-tag matching
			// then gives the blend to whichever tag is closer.
			Color pixelColor =  mapTexture.GetPixelBilinear(uv.x,uv.y);
			int region = FindRegionByColorTag(pixelColor,regions);
			if(region != -1)
			{
				return regions[region].nameTag;
			}
			return "Nothing";
		}
		
	}
