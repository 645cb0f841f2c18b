// Stand-in for UnityEngine.AndroidJavaObject/AndroidJavaClass: the few Java calls answered from this machine.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Answers a fixed set of Java class and member names from this machine, never calling into
	/// Java: each call builds a "class.member" key and switches on it, StatFs and File sizes come
	/// from the ready drive whose root is the longest prefix of the path argument, and Convert
	/// coerces each answer to the requested type, giving the default where that fails.
	/// </summary>
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string pMessage) : base(pMessage) { }
	}

	/// <summary>A Java object: known classes (android.os.StatFs, java.io.File, android.os.Environment, the activity's package manager) answer from this machine; anything else answers default.</summary>
	public class AndroidJavaObject : IDisposable
	{
		#region Fields
		private readonly string m_ClassName;
		private readonly object[] m_Args;
		#endregion

		public AndroidJavaObject(string pClassName, params object[] pArgs)
		{
			this.m_ClassName = pClassName ?? "";
			this.m_Args = pArgs ?? new object[0];
		}

		#region Calls
		public ReturnType Call<ReturnType>(string pMethodName, params object[] pArgs) { return Convert<ReturnType>(this.Answer(pMethodName, pArgs, typeof(ReturnType))); }
		public ReturnType CallStatic<ReturnType>(string pMethodName, params object[] pArgs) { return Convert<ReturnType>(StaticAnswer(this.m_ClassName, pMethodName, pArgs, typeof(ReturnType))); }
		public FieldType Get<FieldType>(string pFieldName) { return this.m_ClassName + "." + pFieldName == "android.content.pm.PackageInfo.packageName" ? Convert<FieldType>(this.PathArgument) : default(FieldType); }
		public FieldType GetStatic<FieldType>(string pFieldName) { return Convert<FieldType>(StaticAnswer(this.m_ClassName, pFieldName, null, typeof(FieldType))); }
		/// <summary>
		/// Releases nothing here, whereas Unity's Dispose frees the object's Java reference.
		/// </summary>
		public void Dispose() { }
		#endregion

		#region Answers
		private static T Convert<T>(object pValue)
		{
			if (pValue == null) return default(T);
			if (pValue is T) return (T)pValue;
			try { return (T)System.Convert.ChangeType(pValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
			catch (Exception tmpException) when (tmpException is InvalidCastException || tmpException is FormatException || tmpException is OverflowException) { return default(T); }
		}

		private string PathArgument { get { return this.m_Args.Length > 0 && this.m_Args[0] != null ? this.m_Args[0].ToString() : Application.persistentDataPath; } }

		private object Answer(string pMethodName, object[] pArgs, Type pReturnType)
		{
			const long C_BLOCK_SIZE = 4096;
			switch (this.m_ClassName + "." + pMethodName)
			{
				case "android.os.StatFs.getAvailableBytes":
				case "android.os.StatFs.getFreeBytes": return DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).AvailableFreeSpace : 0L;
				case "android.os.StatFs.getTotalBytes": return DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).TotalSize : 0L;
				case "android.os.StatFs.getBlockSize":
				case "android.os.StatFs.getBlockSizeLong": return pReturnType == typeof(int) ? (object)(int)C_BLOCK_SIZE : C_BLOCK_SIZE;
				case "android.os.StatFs.getAvailableBlocks":
				case "android.os.StatFs.getAvailableBlocksLong":
				case "android.os.StatFs.getFreeBlocks":
				case "android.os.StatFs.getFreeBlocksLong":
					{
						long tmpBlocks = DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).AvailableFreeSpace / C_BLOCK_SIZE : 0L;
						return pReturnType == typeof(int) ? (object)(int)Math.Min(int.MaxValue, tmpBlocks) : tmpBlocks;
					}
				case "android.os.StatFs.getBlockCount":
				case "android.os.StatFs.getBlockCountLong": return DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).TotalSize / C_BLOCK_SIZE : 0L;
				case "java.io.File.getPath":
				case "java.io.File.getAbsolutePath":
				case "java.io.File.toString": return this.PathArgument;
				case "java.io.File.exists": return File.Exists(this.PathArgument) || Directory.Exists(this.PathArgument);
				case "java.io.File.isDirectory": return Directory.Exists(this.PathArgument);
				case "java.io.File.length": return File.Exists(this.PathArgument) ? new FileInfo(this.PathArgument).Length : 0L;
				case "java.io.File.getFreeSpace":
				case "java.io.File.getUsableSpace": return DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).AvailableFreeSpace : 0L;
				case "java.io.File.getTotalSpace": return DriveOf(this.PathArgument) != null ? DriveOf(this.PathArgument).TotalSize : 0L;
				case "android.app.Activity.getPackageManager": return new AndroidJavaObject("android.content.pm.PackageManager");
				case "android.content.pm.PackageManager.getPackageInfo":
					{
						string tmpPackage = pArgs.Length > 0 && pArgs[0] != null ? pArgs[0].ToString() : "";
						if (tmpPackage != Application.identifier && !EngineHost.s_InstalledPackages.Contains(tmpPackage)) throw new AndroidJavaException("android.content.pm.PackageManager$NameNotFoundException: " + tmpPackage);
						return new AndroidJavaObject("android.content.pm.PackageInfo", tmpPackage);
					}
			}
			// An unknown method gives null or a plain object here, whereas Unity throws
			// AndroidJavaException when the Java method is not found.
			return pReturnType == typeof(AndroidJavaObject) ? new AndroidJavaObject("java.lang.Object") : null;
		}

		internal static object StaticAnswer(string pClassName, string pMemberName, object[] pArgs, Type pReturnType)
		{
			switch (pClassName + "." + pMemberName)
			{
				case "android.os.Environment.getDataDirectory":
				case "android.os.Environment.getExternalStorageDirectory": return new AndroidJavaObject("java.io.File", Application.persistentDataPath);
				case "android.os.Environment.getExternalStorageState": return "mounted";
				// A fixed API level of 28, whereas Unity reads the device's.
				case "android.os.Build$VERSION.SDK_INT": return 28;
				case "com.unity3d.player.UnityPlayer.currentActivity": return new AndroidJavaObject("android.app.Activity");
			}
			return pReturnType == typeof(AndroidJavaObject) || pReturnType == typeof(AndroidJavaClass) ? (pReturnType == typeof(AndroidJavaClass) ? new AndroidJavaClass("java.lang.Object") : new AndroidJavaObject("java.lang.Object")) : null;
		}

		private static DriveInfo DriveOf(string pPath)
		{
			try
			{
				string tmpFull = Path.GetFullPath(pPath);
				DriveInfo tmpBest = null;
				foreach (DriveInfo tmpDrive in DriveInfo.GetDrives())
				{
					string tmpRoot = tmpDrive.RootDirectory.FullName;
					if (!tmpFull.StartsWith(tmpRoot, StringComparison.Ordinal) || !tmpDrive.IsReady) continue;
					if (tmpBest == null || tmpRoot.Length > tmpBest.RootDirectory.FullName.Length) tmpBest = tmpDrive;
				}
				return tmpBest;
			}
			catch (Exception tmpException) when (tmpException is IOException || tmpException is UnauthorizedAccessException || tmpException is ArgumentException) { return null; }
		}
		#endregion
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string pClassName) : base(pClassName) { }
	}
}
