/*
 * Holds one level record under a key. Scene, shown name and Time come from a dictionary, while
 * isunlcok and nowStars are saved through GDEDataManager each time they change. LoadFromDict reads
 * every field and then calls LoadFromSavedData, which lets saved values replace the dictionary's.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDELevelDataData : IGDEData
    {
        public GDELevelDataData()
        {
            _key = string.Empty;
        }
        public GDELevelDataData(string key)
        {
            _key = key;
        }
		/// <summary>
		/// Backing fields filled directly on load, so loading writes nothing back.
		/// </summary>
		bool _isunlcok;
		int _nowStars;
		public string belongscene;
		public string showName;
		public float Time;

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool (_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }
        public int nowStars
        {
            get
            {
                return _nowStars;
            }
            set
            {
                // Only a change is saved. With key level3, setting nowStars from 1 to 2 writes 2
                // under level3_nowStars, and setting 2 again writes nothing.
                if (_nowStars != value)
                {
                    _nowStars = value;
                    GDEDataManager.SetInt (_key + "_" + nowStarsKey, _nowStars);
                }
            }
        }

		static string isunlcokKey = "isunlcok";
		static string nowStarsKey = "nowStars";

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
				LoadFromSavedData (dataKey);
                return;
            }
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(nowStarsKey, out _nowStars);
			dict.TryGetString("belongscene", out belongscene);
			dict.TryGetString("showName", out showName);
			// Time is a plain field: it is read here and never saved by this class.
			dict.TryGetFloat("Time", out Time);
			LoadFromSavedData (dataKey);
        }
        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
        }
    }
}
