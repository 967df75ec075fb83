using LitJson;
using UnityEngine;

namespace simple_json
{
	public class JsonFill
	{
		/// <summary>
		/// Maps the JSON text asset at that Resources path onto T's public fields; a missing asset
		/// gives the default, null for a list.
		/// </summary>
		public static T create_from_resource<T>(string path)
		{
			TextAsset text_asset = Resources.Load(path) as TextAsset;
			if (text_asset == null) {
				return default(T);
			}
			return JsonMapper.ToObject<T>(text_asset.text);
		}
	}
}
