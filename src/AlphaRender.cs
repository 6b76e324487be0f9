/*
 * After the camera renders, draws a screen-covering quad in orthographic space with a shader that
 * writes only the alpha channel, setting it to the alpha field while colour stays as it is. Start
 * builds the material, so OnPostRender relies on Start having run first.
 */
using UnityEngine;
using System;

[Serializable]
public class AlphaRender : MonoBehaviour
{
    Material mat;
    public float alpha = 1.0f;
	
    public void Main()
    {
       
    }
    
    public void OnPostRender()
    {
        GL.PushMatrix ();
        GL.LoadOrtho ();
        mat.SetFloat ("_Alpha", this.alpha);
        mat.SetPass (0);
        GL.Begin (GL.QUADS); 
        GL.Vertex3 (0,0,0.1f); 
        GL.Vertex3 (1,0,0.1f); 
        GL.Vertex3 (1,1,0.1f); 
        GL.Vertex3 (0,1,0.1f); 
        GL.End (); 
        GL.PopMatrix ();
    }
    
    public void Start () {
        mat = new Material ("Shader \"Hidden/Clear Alpha\" {Properties { _Alpha(\"Alpha\", Float)=1.0 } SubShader {    Pass {        ZTest Always Cull Off ZWrite Off        ColorMask A        SetTexture [_Dummy] {            constantColor(0,0,0,[_Alpha]) combine constant }    }}}");
    }

}
