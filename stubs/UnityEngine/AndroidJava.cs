// Stand-in for UnityEngine (Unity engine): AndroidJavaObject and AndroidJavaClass; there is no Java VM here.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject()
		{
			throw new PlatformNotSupportedException("Java calls need the Android player.");
		}

		public void Call(string methodName, params object[] args)
		{
			throw new PlatformNotSupportedException("Java calls need the Android player.");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			throw new PlatformNotSupportedException("Java calls need the Android player.");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			throw new PlatformNotSupportedException("Java calls need the Android player.");
		}

		public T GetStatic<T>(string fieldName)
		{
			throw new PlatformNotSupportedException("Java calls need the Android player.");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
