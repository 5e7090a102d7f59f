/*
 * Holds application settings in one shared instance created when the type loads. The constructor
 * sets the defaults: each flag is true when its EmbeddedArrays.GetInt result is nonzero, and the
 * window size also comes from EmbeddedArrays. Callers read and change settings through Instance.
 */
using System;
using System.Collections.Generic;
using App.Resources;

namespace HTMLminify
{
    [Serializable]
    public class Config
    {
        /// <summary>
        /// Created by the static initializer, so Instance is not null unless a caller assigns null.
        /// </summary>
        private static Config _instance = new Config();

        public Config()
        {
            StoreLoaction = EmbeddedArrays.GetInt(2) != 0;
            LatestPath = EmbeddedArrays.GetInt(1) != 0;

            // Starts empty rather than null, so callers can add paths without a null check.
            LatestPathList = new List<String>();

            TransparencyEffect = EmbeddedArrays.GetInt(2) != 0;
            CreateBackup = EmbeddedArrays.GetInt(1) != 0;

            WindowsSizeWidth = EmbeddedArrays.GetInt(13);
            WindowsSizeHeight = EmbeddedArrays.GetInt(14);
            // Both coordinates start at -1, while the window size comes from EmbeddedArrays.
            WindowsPositionX = -1;
            WindowsPositionY = -1;
            PreserveComments = EmbeddedArrays.GetInt(2) != 0;
            EnableJavascriptOptimization = EmbeddedArrays.GetInt(1) != 0;
            EnableCSSOptimization = EmbeddedArrays.GetInt(1) != 0;
            PreserveServersidescript = EmbeddedArrays.GetInt(1) != 0;
            JavascriptObfuscation = EmbeddedArrays.GetInt(2) != 0;
        }

        #region Instance
        public static Config Instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        public bool StoreLoaction { get; set; }

        public bool LatestPath { get; set; }

        public List<String> LatestPathList { get; set; }

        public bool TransparencyEffect { get; set; }

        public bool CreateBackup { get; set; }

        public int WindowsSizeWidth { get; set; }

        public int WindowsSizeHeight { get; set; }

        public int WindowsPositionX { get; set; }

        public int WindowsPositionY { get; set; }

        public bool PreserveComments { get; set; }

        public bool EnableJavascriptOptimization { get; set; }

        public bool EnableCSSOptimization { get; set; }

        public bool PreserveServersidescript { get; set; }

        public bool JavascriptObfuscation { get; set; }
        #endregion
    }

}
