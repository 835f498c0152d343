/*
 * Wraps a dotted version string and orders versions by comparing the dot-separated parts as
 * integers from left to right. Equality is an exact string comparison, checked first by every
 * operator. When the shared parts are equal, the version with more parts is treated as greater.
 * IsInBigVersion compares only the first two parts as strings.
 */
using System;
namespace VersionCtrl
{
	public class VersionNumber
	{
		public string version;
		public string[] args;
		public VersionNumber(string version)
		{
			this.version=version;
			args=version.Split('.');
		}

		public static bool operator==(VersionNumber v1, VersionNumber v2)
		{
			// The static object.Equals treats two nulls as equal and one null as unequal before
			// the overridden Equals runs.
			return Equals(v1, v2);
		}
		public static bool operator!=(VersionNumber v1, VersionNumber v2)
		{
			return !(v1 == v2);
		}

		//大于
		public static bool operator>(VersionNumber v1, VersionNumber v2)
		{
			if (v1==v2)
			{
				return false;
			}
			//看切分值对应的本身是否大于
			string[] ss1 = v1.args;
			string[] ss2 = v2.args;
			int count = Math.Min(ss1.Length, ss2.Length);
			for (int i = 0; i < count; i++)
			{
				// Convert.ToInt32 throws FormatException for a part that is not an integer.
				int a = Convert.ToInt32(ss1[i]);
				int b = Convert.ToInt32(ss2[i]);
				if (a < b)
				{
					return false;
				}
				else if (a > b)
				{
					return true;
				}
			}
			// "1.2.3" > "1.2" is true, while "1.2" > "1.2.3" is false.
			if (ss2.Length>ss1.Length)
			{
				return false;
			}
			//前缀都一样的情况,增加位数大
			return true;
		}
		//小于
		public static bool operator<(VersionNumber v1, VersionNumber v2)
		{
			if (v1==v2)
			{
				return false;
			}

			//看切分值对应的本身是否大于
			string[] ss1 = v1.args;
			string[] ss2 = v2.args;
			int count = Math.Min(ss1.Length, ss2.Length);
			for (int i = 0; i < count; i++)
			{
				int a = Convert.ToInt32(ss1[i]);
				int b = Convert.ToInt32(ss2[i]);
				if (a < b)
				{
					return true;
				}
				else if (a > b)
				{
					return false;
				}
			}
			// "1.2" < "1.2.3" is true because the shared parts are equal and v2 has more parts.
			if (ss2.Length>ss1.Length)
			{
				return true;
			}
			return false;
		}

		//大于等于
		public static bool operator>=(VersionNumber v1, VersionNumber v2)
		{
			if (v1==v2)
			{
				return true;
			}
			return v1>v2;
		}
		//小于等于
		public static bool operator<=(VersionNumber v1, VersionNumber v2)
		{
			if (v1==v2)
			{
				return true;
			}
			return v1<v2;
		}

		public override bool Equals(object obj)
		{
			if (obj is VersionNumber)
			{
				VersionNumber v=(VersionNumber)obj;
				return version==v.version;
			}
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return version.GetHashCode();
		}
		public override string ToString()
		{
			return version;
		}

		//是否在大版本内
		public static bool IsInBigVersion(VersionNumber v1, VersionNumber v2)
		{
			// "1.2.5" and "1.2.9" are in one big version, while "1.3.0" is not. If one version has
			// a single part, only that part is compared.
			int count = 2;
			for (int i = 0; i < count&&i<v1.args.Length&&i<v2.args.Length; i++)
			{
				string s1=v1.args[i];
				string s2=v2.args[i];
				if(s1!=s2)
				{
					return false;
				}
			}
			return true;
		}
	}
}
