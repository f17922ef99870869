/*
 * Represents a version as three non-negative integers plus a free-text build part, with parsing,
 * ordering and equality. CompareTo compares Major, Minor and Maintenance numerically in that
 * order, and only then compares Build as text. Every operator, and Equals, is built on CompareTo.
 * TryParse reports failure through a ResultTuple, and Parse turns that failure into an
 * ArgumentException.
 */
using Branelor.Tools;
using System;

namespace Branelor.WebUpdate
{
	public class VersionString : IComparable
	{
		public int Major { get; }
		public int Minor { get; }
		public int Maintenance { get; }
		public string Build { get; }

		public VersionString(int major, int minor, int maintenance, string build)
		{
			Major = major;
			Minor = minor;
			Maintenance = maintenance;
			Build = build;
		}

		/// <summary>
		/// The first part that differs decides the result. Build is compared as text, not as a
		/// number, ignoring case under the invariant culture, so "1.2.3.RC" equals "1.2.3.rc".
		/// Anything that is not a VersionString, including null, counts as smaller.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				return 1;
			}
			VersionString otherVersion = obj as VersionString;
			if (otherVersion != null)
			{
				int res = this.Major.CompareTo(otherVersion.Major);
				if (res != 0)
				{
					return res;
				}
				res = this.Minor.CompareTo(otherVersion.Minor);
				if (res != 0)
				{
					return res;
				}
				res = this.Maintenance.CompareTo(otherVersion.Maintenance);
				if (res != 0)
				{
					return res;
				}
				return string.Compare(this.Build, otherVersion.Build, StringComparison.InvariantCultureIgnoreCase);
			}
			else
			{
				return 1;
			}
		}

		public static VersionString Parse(string versionString)
		{
			ResultTuple r = TryParse(versionString, out VersionString version);
			if (!r.IsOK())
			{
				throw new ArgumentException(r.Message);
			}
			return version;
		}

		public static ResultTuple TryParse(string versionString, out VersionString version)
		{
			version = null;
			string[] versionElements = versionString.Split('.');

			if (versionElements.Length > 4)
			{
				return ResultTuple.CreateFailTuple("Version string is invalid, has to have format \"1\", or \"1.2\" or \"1.2.3\" or \"1.2.3.abc\"");
			}
			bool parsed = int.TryParse(versionElements[0], out int major);
			if (!parsed || major < 0)
			{
				return ResultTuple.CreateFailTuple("Cannot parse major version, needs to be an int >= 0");
			}
			int minor = 0;
			if (versionElements.Length > 1)
			{
				parsed = int.TryParse(versionElements[1], out minor);
				if (!parsed || minor < 0)
				{
					return ResultTuple.CreateFailTuple("Cannot parse minor version, needs to be an int >= 0");
				}
			}
			int maintenance = 0;
			if (versionElements.Length > 2)
			{
				parsed = int.TryParse(versionElements[2], out maintenance);
				if (!parsed || maintenance < 0)
				{
					return ResultTuple.CreateFailTuple("Cannot parse maintenance version, needs to be an int >= 0");
				}
			}
			string build = "0";
			if (versionElements.Length > 3)
			{
				build = versionElements[3];
			}
			version = new VersionString(major, minor, maintenance, build);
			return ResultTuple.CreateOkTuple();
		}


		public override string ToString()
		{
			// Always prints all four parts, so the output parses back to an equal value.
			return Major.ToString() + "." + Minor.ToString() + "." + Maintenance.ToString() + "." + Build;
		}

		/// <summary>
		/// Calls CompareTo on the left operand, so v1 must not be null; a null v2 counts as
		/// smaller.
		/// </summary>
		public static bool operator <(VersionString v1, VersionString v2)
		{
			return v1.CompareTo(v2) < 0;
		}

		public static bool operator >(VersionString v1, VersionString v2)
		{
			return v1.CompareTo(v2) > 0;
		}

		public static bool operator >=(VersionString v1, VersionString v2)
		{
			return !(v1 < v2);
		}

		public static bool operator <=(VersionString v1, VersionString v2)
		{
			return !(v1 > v2);
		}

		/// <summary>
		/// Unlike &lt; and &gt;, this handles null on either side: two nulls are equal, and one
		/// null is unequal.
		/// </summary>
		public static bool operator ==(VersionString v1, VersionString v2)
		{
			if (Object.ReferenceEquals(v1, v2))
			{
				return true;
			}
			if (Object.ReferenceEquals(v1, null) || Object.ReferenceEquals(v2, null))
			{
				return false;
			}
			return v1.CompareTo(v2) == 0;
		}

		public static bool operator !=(VersionString v1, VersionString v2)
		{
			return !(v1 == v2);
		}

		public override bool Equals(object obj)
		{
			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Hashes the four-part text case-insensitively, so values that are equal under CompareTo
		/// share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.ToString());
		}
	}
}
