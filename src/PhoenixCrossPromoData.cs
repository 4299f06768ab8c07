/*
 * Declares the cross-promotion game records: serializable per-platform structs grouped under one
 * root, and a combined class held in a static list shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhoenixCrossPromoData : MonoBehaviour {
    /// <summary>
    /// Static, so one list is shared across all instances and scenes; it starts empty.
    /// </summary>
    internal static List<PhoenixCrossPromoData.CrossPromoGamesList> crossList = new List<CrossPromoGamesList>();

    public class CrossPromoGamesList
    {
        public string Name { get; set; }
        public string Bundle { get; set; }
        public string iOSStorelink { get; set; }
        public string urlschema_iOS { get; set; }
        public string ic_Android { get; set; }
        public string ic_iOS { get; set; }
        /// <summary>
        /// Icon and IsDownloaded have no counterpart in the serializable structs.
        /// </summary>
        public Texture2D Icon { get; set; }
        public bool IsDownloaded { get; set; }
        
    }

    /// <summary>
    /// Unity's serializer handles public fields but not auto-properties, so these structs use plain
    /// fields.
    /// </summary>
    [System.Serializable]
    public struct CrossPromoAndroidGame
    {
        public string Name;
        public string Bundle;
        public string ic_Android;
    }


    [System.Serializable]
    public struct CrossPromoIOSGame
    {
        public string Name;
        public string iOSStorelink;
        public string urlschema_iOS;
        public string ic_iOS;
    }


    [System.Serializable]
    public struct RootCrossPromoGames
    {
        public CrossPromoAndroidGame[] AndroidGames;
        public CrossPromoIOSGame[] iOSGames;
    }
}
