using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Client.UIFramework.UI;
using SimpleJson;

namespace Util
{
	public class Tool
	{
		private const string Key = "REPLACE_WITH_SETTINGS_KEY";

		public static Tweener OnComplete(Tweener t, TweenCallback callback)
		{
			return t.OnComplete(callback);
		}

		public static Tweener SetEase(Tweener t, Ease ease)
		{
			return t.SetEase(ease);
		}

		public static Tweener SetDelay(Tweener t, float time)
		{
			return t.SetDelay(time);
		}

		public static Tweener OnStart(Tweener t, TweenCallback callback)
		{
			return t.OnStart(callback);
		}

		public static void HttpRes(string api, Action<int, string> cb)
		{
			Root.Instance.StartCoroutine(_httpRes(api, cb));
		}

		static System.Collections.IEnumerator _httpRes(string api, Action<int, string> cb)
		{
			WWW www = new WWW(api);
			yield return www;
			if (cb == null)
			{
				yield break;
			}
			if (!string.IsNullOrEmpty(www.error))
			{
				cb(-1, www.error);
				yield break;
			}
			cb(0, www.text);
		}

		public static bool IsPC(){
			return false;
		}

		/// <summary>
		/// Adds the child.
		/// </summary>
		/// <returns>The child.</returns>
		/// <param name="parent">Parent.</param>
		/// <param name="child">Child.</param>
		public static Transform AddChild(Transform parent, Transform child, bool install)
		{
			if (install)
			{
				child = GameObject.Instantiate(child);
			}
			child.SetParent(parent);
			child.localEulerAngles = Vector3.zero;
			child.localPosition = Vector3.zero;
			child.localScale = Vector3.one;
			child.gameObject.SetActive(true);
			return child;
		}

		public static T FindType<T>(GameObject go, string path) where T : Component
		{
			if (!go)
			{
				Debuger.LogErrorFormat ("Tool.FindType Error！go is Nil. path is {0}", path);
				return null;
			}

			Transform trans = go.transform.Find (path);
			if (!trans)
			{
				Debuger.LogErrorFormat ("can't find obj parent {0} path {1}", go.name, path);
				return null;
			}

			return trans.GetComponent<T> ();

		}

		public static void SetSprite(Image img, string ab_path, string sp_name, bool nativeSize)
		{
			if (!img)
			{
				return;
			}
			Sprite sprite = SpriteManager.Instance.GetSprite(ab_path, sp_name);		
			if (sprite == null)
			{
				sprite = SpriteManager.Instance.GetSprite(ab_path, sp_name);
			}
			if (sprite == null)
			{
				return;
			}
			img.sprite = sprite;
			if (nativeSize)
			{
				img.SetNativeSize();
			}
		}

		public static void SetNetImage(NetImage img, string url)
		{		
			FileUtils fileUtils = FileUtils.getInstance();
			if (!string.IsNullOrEmpty(url))
			{
				if (url.IndexOf("http://") == -1 && url.IndexOf("https://") == -1)
				{
					string path = fileUtils.getFullPath(url);
					if (!string.IsNullOrEmpty(path))
					{
						img.Url = path;
						return;
					}
				}

				string headPath = fileUtils.getWritablePath() + "/head/" + fileUtils.GenMd5(url) + ".png";
				if (fileUtils.isFileExist(headPath))
				{
					img.Url = headPath;
				}
				else
				{
					img.savePath = headPath;
					img.Url = url;
				}
			}
			else
			{
				img.Url = url;
			}
		}

		public static void DeleteGameObject(ref List<GameObject> objects)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject g = objects[i];
				if (g)
				{
					UnityEngine.Object.Destroy(g);
				}
			}
			objects.Clear();
		}

		public static void SetPivot(RectTransform rectTransform, Vector2 vector2)
		{
			rectTransform.pivot = vector2;
			rectTransform.anchorMin = vector2;
			rectTransform.anchorMax = vector2;
		}

		public static JsonObject GetJson(params object[] arg)
		{
			JsonObject json = new JsonObject();
			for (int i = 0; i < arg.Length - 1; i += 2)
			{
				json[arg[i].ToString()] = arg[i + 1];
			}
			return json;
		}

		public static JsonObject ToJson(string json)
		{
			object obj;
			if (SimpleJson.SimpleJson.TryDeserializeObject(json,out obj))
			{
				return obj as JsonObject;
			}
			return new JsonObject();
		}

		#region Local SaveSetting

		public static void RemoveSetting(string file)
		{
			string md5 = FileUtils.getInstance().GenMd5(file);
			FileUtils.getInstance().removeFile(GetSettingPath() + "/" + md5);
		}

		public static void SaveFileEncode(string path, string file, string data)
		{
			string md5 = FileUtils.getInstance().GenMd5(file);
			byte[] b = System.Text.Encoding.UTF8.GetBytes(data);
			byte[] enb = AecEnCode(b);
			FileUtils.getInstance().writeBytes(path + "/" + md5, enb);
		}

		public static string GetFileDeCode(string path, string file)
		{
			string md5 = FileUtils.getInstance().GenMd5(file);
			byte[] b = FileUtils.getInstance().getBytes(path + "/" + md5);
			if (b == null || b.Length == 0)
			{
				return string.Empty;
			}
			byte[] deb = AecDeCode(b);
			if (deb == null)
			{
				return string.Empty;
			}
			return System.Text.Encoding.UTF8.GetString(deb);
		}

		/// <summary>
		/// 设置图层
		/// </summary>
		public static void SetLayer(GameObject gameObject, int layer) {
			gameObject.layer = layer;
			Transform trans = gameObject.transform;
			int count = trans.childCount;
			if (count == 0) {
				return;
			}
			for (int i = 0; i < count; i++) {
				Transform t = trans.GetChild(i);
				Tool.SetLayer(t.gameObject, layer);
			}
		}

		/// <summary>
		/// 加密
		/// </summary>
		public static byte[] AecEnCode(byte[] bs)
		{
			byte[] keyByts = System.Text.Encoding.UTF8.GetBytes(Key);
			for (int i = 0; i < bs.Length; i++)
			{
				bs[i] = (byte)(bs[i] ^ keyByts[i % keyByts.Length]);
			}
			return bs;			
		}

		/// <summary>
		/// 解密
		/// </summary>
		public static byte[] AecDeCode(byte[] bs)
		{
			byte[] keyByts = System.Text.Encoding.UTF8.GetBytes(Key);
			for (int i = 0; i < bs.Length; i++)
			{
				bs[i] = (byte)(bs[i] ^ keyByts[i % keyByts.Length]);
			}
			return bs;		
		}

		public static string GetSettingPath()
		{
			if (!IsNative)
			{
				return Application.dataPath + "/Z_Test/";
			}
			return FileUtils.getInstance().getWritablePath();
		}

		public static bool IsNative
		{
			get
			{
#if UNITY_ANDROID || UNITY_IPHONE
				return true;
#else
				return false;
#endif
			}
		}

		public static string GetSetting(string file)
		{
			return Tool.GetFileDeCode(GetSettingPath(), file);
		}

		public static void SaveSetting(string file, string data)
		{
			SaveFileEncode(GetSettingPath(), file, data);
		}

		public static double GetTime(long cd)
		{
			DateTime endTime = Tool.Time2DateTime(cd - Config.AppConfig.DelayTime);
			return (endTime - DateTime.Now).TotalMilliseconds / 1000;
		}

		public static System.DateTime Time2DateTime(long date)
		{
			System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			return startTime.AddMilliseconds(date);
		}

		public static long GetTime()
		{
			TimeSpan elapsed = (DateTime.Now - DateTime.Parse("1970-1-1"));
			return Convert.ToInt64(elapsed.TotalMilliseconds);
		}

		#endregion
		
		public static void RemoveChildren(Transform tran)
		{
			int n = tran.childCount;
			for (int i = 0; i < n; i++)
			{
				Transform child = tran.GetChild(i);
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}

		public static string ToUTF8(string str)
		{
			byte[] bs = System.Text.Encoding.UTF8.GetBytes(str);
			return ByteToStr(bs);
		}

		public static string ByteToStr(System.Object arg)
		{
			if (arg as byte[] != null)
				return System.Text.Encoding.UTF8.GetString(arg as byte[]);
			return string.Empty;
		}

		public static void SaveObjectToJsonFile<T>(T data, string path)
		{
			string str = LitJson.JsonMapper.ToJson(data);
			FileUtils.getInstance().writeFileWithCode(path, str, null);
		}

		public static T LoadObjectFromJsonFile<T>(string path) where T : new()
		{
			string str = FileUtils.getInstance().getString(path);
			if (string.IsNullOrEmpty(str))
			{
				return new T();
			}
			T res = LitJson.JsonMapper.ToObject<T>(str);
			if (res == null)
			{
				Debuger.Log("Cannot read data from " + path);
			}
			return res;
		}

		public enum ImageFilterMode
		{
			Nearest,
			Biliner,
			Average
		}

		public static Texture2D ResizeTexture(Texture2D pSource, ImageFilterMode pFilterMode, float pScale)
		{
			Color[] aSourceColor = pSource.GetPixels(0);
			Vector2 aSourceSize = new Vector2(pSource.width, pSource.height);
			float aWidth = Mathf.RoundToInt(pSource.width * pScale);
			float aHeight = Mathf.RoundToInt(pSource.height * pScale);
			Texture2D aNewTexture = new Texture2D((int)aWidth, (int)aHeight, TextureFormat.ARGB32, false);
			int aLength = (int)aWidth * (int)aHeight;
			Color[] aColor = new Color[aLength];
			Vector2 aPixelSize = new Vector2(aSourceSize.x / aWidth, aSourceSize.y / aHeight);
			Vector2 aCenter = new Vector2();

			for (int i = 0; i < aLength; i++)
			{
				float tx = (i % aWidth);
				float ty = Mathf.Floor(i / aWidth);
				aCenter.x = (tx / aWidth) * aSourceSize.x;
				aCenter.y = (ty / aHeight) * aSourceSize.y;
				if (pFilterMode == ImageFilterMode.Nearest)
				{
					aCenter.x = Mathf.Min(Mathf.Round(aCenter.x), aSourceSize.x - 1);
					aCenter.y = Mathf.Min(Mathf.Round(aCenter.y), aSourceSize.y - 1);
					int aTarget = (int)((aCenter.y) * aSourceSize.x + (aCenter.x));
					aColor[i] = aSourceColor[aTarget];
				}
				else if (pFilterMode == ImageFilterMode.Biliner)
				{
					float xValue = aCenter.x - Mathf.Floor(aCenter.x);
					float yValue = aCenter.y - Mathf.Floor(aCenter.y);
					int aTarget = (int)(Mathf.Floor(aCenter.y) * aSourceSize.x + Mathf.Floor(aCenter.x));
					int bTarget = (int)(Mathf.Floor(aCenter.y) * aSourceSize.x + Mathf.Min(Mathf.Ceil(aCenter.x), aSourceSize.x - 1));
					int cTarget = (int)(Mathf.Min(Mathf.Ceil(aCenter.y), aSourceSize.y - 1) * aSourceSize.x + Mathf.Floor(aCenter.x));
					int dTarget = (int)(Mathf.Min(Mathf.Ceil(aCenter.y), aSourceSize.y - 1) * aSourceSize.x + Mathf.Min(Mathf.Ceil(aCenter.x), aSourceSize.x - 1));
					aColor[i] = Color.Lerp(
						Color.Lerp(aSourceColor[aTarget], aSourceColor[bTarget], xValue),
						Color.Lerp(aSourceColor[cTarget], aSourceColor[dTarget], xValue), yValue);
				}
				else if (pFilterMode == ImageFilterMode.Average)
				{
					int beginX = (int)Mathf.Max(Mathf.Floor(aCenter.x - aPixelSize.x * 0.5f), 0);
					int endX = (int)Mathf.Min(Mathf.Ceil(aCenter.x + aPixelSize.x * 0.5f), aSourceSize.x);
					int beginY = (int)Mathf.Max(Mathf.Floor(aCenter.y - aPixelSize.y * 0.5f), 0);
					int endY = (int)Mathf.Min(Mathf.Ceil(aCenter.y + aPixelSize.y * 0.5f), aSourceSize.y);
					Color sum = new Color();
					float weight = 0f;
					for (int py = beginY; py < endY; py++)
					{
						for (int px = beginX; px < endX; px++)
						{
							sum += aSourceColor[(int)(py * aSourceSize.x + px)];
							weight++;
						}
					}
					aColor[i] = sum / weight;
				}
			}
			aNewTexture.SetPixels(aColor);
			aNewTexture.Apply();
			return aNewTexture;
		}

		public static void ResizeHalf(string src, string dest){
			Texture2D t = FileUtils.getInstance().getTexture2D(src);
			if (!t)
			{
				return;
			}
#if UNITY_WINRT && !UNITY_EDITOR
			FileUtils.getInstance().writeTexture2D (dest, t);
#else
			try
			{
				Texture2D newT = Tool.ResizeTexture(t, ImageFilterMode.Average, 0.5f);
				FileUtils.getInstance().writeTexture2D(dest, newT);
				UnityEngine.Object.DestroyImmediate(newT);
			}
			catch 
			{
                FileUtils.getInstance().writeTexture2D(dest, t);
			}
#endif
			UnityEngine.Object.DestroyImmediate(t);
		}

		public static void ResizeWithPath(string src, string dest, int w)
		{
			Texture2D t = FileUtils.getInstance().getTexture2D(src);
			if (!t)
			{
				return;
			}
#if UNITY_WINRT && !UNITY_EDITOR
			FileUtils.getInstance().writeTexture2D (dest, t);
#else
			try
			{
				int width = t.width;
				Texture2D newT = Tool.ResizeTexture(t, ImageFilterMode.Average, w * 1.0f / width);
				FileUtils.getInstance().writeTexture2D(dest, newT);
				UnityEngine.Object.DestroyImmediate(newT);
			}
			catch (Exception e)
			{
                FileUtils.getInstance().writeTexture2D(dest, t);
				UnityEngine.Debug.LogError("分享图片截图失败 " + e.Message);
			}
			#endif
			UnityEngine.Object.DestroyImmediate(t);
		}

		public static UnityEngine.Vector2 GetSize(UnityEngine.Transform tran)
		{
			RectTransform t = tran.GetComponent<RectTransform>();
			return t.sizeDelta;
		}

		public static void SetPosX(GameObject go, float posX)
		{
			RectTransform rectTran = go.GetComponent<RectTransform>();
			SetPos(go, posX, rectTran.anchoredPosition.y);
		}

		public static void SetPosY(GameObject go, float posY)
		{
			RectTransform trans = go.GetComponent<RectTransform>();
			SetPos(go, trans.anchoredPosition.x, posY);
		}

		public static void SetPos(GameObject go, float posX, float posY)
		{
			RectTransform trans = go.GetComponent<RectTransform>();
			trans.anchoredPosition = new Vector2(posX, posY);
		}

		public static Vector2 GetPos(GameObject go)
		{
			RectTransform trans = go.GetComponent<RectTransform>();
			return trans.anchoredPosition;
		}

		public static string SubString(string str, int len)
		{
			if (str.Length <= len)
			{
				return str;
			}
			return str.Substring(0, Math.Max(len, 0));
		}

		public static System.Collections.Generic.List<string> CreateStringList()
		{
			return new System.Collections.Generic.List<string>();
		}

		public static int ToNumber(object o)
		{
			return System.Convert.ToInt32(o);
		}

		[SLua.StaticExport]
		public static string toString(object o)
		{
			return o != null ? o.ToString() : null;
		}

		public static string GetEmojiName(string strText)
		{
			if (string.IsNullOrEmpty(strText))
			{
				return string.Empty;
			}
			return System.Text.RegularExpressions.Regex.Replace(strText, @"\p{Cs}", string.Empty);
		}

		public static void Vibrate()
		{
			if (!Config.AppConfig.CanVibrate)
			{
				return;
			}
			Handheld.Vibrate();
		}

		public static bool IsNull(object ob)
		{
			return ob == null || ob.ToString() == "null";
		}
	}
}
