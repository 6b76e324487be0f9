/*
 * Describes a mission group and fetches its assets, which are listed as comma-separated names in
 * download_urls. Download starts one DownloadManager job for each name not already present and
 * keeps the jobs in downloaders. CurrentSize, TotalSize, Progress and isDownloading read only
 * those jobs, while isDownloaded checks every listed name with DownloadManager.Exists.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Net;
using System.Collections.Generic;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class MissionGroup : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string ID;
	
		[Column(Upgrade=true)]
		public string group_title;
	
		[Column(Upgrade=true)]
		public string group_info;
	
		[Column(Upgrade=true)]
		public string group_icon;
	
		[Column(Upgrade=true)]
		public string group_size;
	
		[Column(Upgrade=true)]
		public string mission_group;
	
		[Column(Upgrade=true)]
		public string download_urls;

	    [Column(Ignore=true)]
	    public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        /// <summary>
        /// Null until Download runs, so the size queries return 0 and isDownloading returns false
        /// before then.
        /// </summary>
        [Column(Ignore=true)]
        private List<IDownloader> downloaders;

        public long CurrentSize () {
            long result = 0;
            if (downloaders != null) {
                for (int i = 0; i < downloaders.Count; i++) {
                    result += downloaders[i].CurrentSize;
                }
            }
            return result;
        }

        public void Download () {
            char[] splitor = { ',' };
            string[] urls = download_urls.Split(splitor);
            // Each call replaces the list, so jobs from an earlier call stop counting toward size
            // and progress.
            downloaders = new List<IDownloader>();
            for (int i = 0; i < urls.Length; i++) {
                string url = urls[i];
                if (!DownloadManager.Exists(url)) {
                    // The job key uses the name's position in the full list, so with "a,b" and a
                    // already present the single job is named ID followed by _1.
                    IDownloader downloader = Singleton<DownloadManager>.Instance.Download (
                            string.Format("{0}_{1}", ID, i),
                            "http://downloads.example/EliteKiller/V1/" + url
                        );
                    downloaders.Add(downloader);
                }
                    
            }
        }

        public override bool Equals (object obj) {
            return ID.Equals (((MissionGroup)obj).ID);
        }

        public bool isDownloaded () {
            char[] splitor = { ',' };
            string[] urls = download_urls.Split(splitor);
            bool result = true;
            // &= checks every name, and the result stays true only if all of them exist.
            for (int i = 0; i < urls.Length; i++) {
                result &= DownloadManager.Exists(urls[i]);
            }
            return result;
        }

        public bool isDownloading () {
            if (downloaders != null) {
                for (int i = 0; i < downloaders.Count; i++) {
                    if (downloaders[i].CurrentState == State.Downloading) {
                        return true;
                    }
                }
            }
            return false;
        }

        public float Progress () {
            // Ratio of bytes fetched to bytes expected across started jobs; with no jobs both sums
            // are 0 and the float division gives NaN.
            return CurrentSize() * 1f / TotalSize();
        }

        public long TotalSize () {
            long result = 0;
            if (downloaders != null) {
                for (int i = 0; i < downloaders.Count; i++) {
                    result += downloaders[i].TotalSize;
                }
            }
            return result;
        }

    }
}
