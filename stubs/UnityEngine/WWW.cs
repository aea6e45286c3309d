// Stand-in for UnityEngine (Unity engine): WWW (a GET request) and AsyncOperation. No request leaves the machine:
// a file:// URL is read at once, any other request succeeds at once with an empty body (the internet is up, a
// downloaded picture is blank).
using System;
using System.Collections;
using System.IO;

namespace UnityEngine
{
	// A coroutine that yields it waits (as a nested IEnumerator) until the request has finished; here it is finished at once.
	public sealed class WWW : IEnumerator
	{
		readonly byte[] m_bytes;
		readonly string m_error;

		public WWW(string url)
		{
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
			{
				try
				{
					m_bytes = File.ReadAllBytes(uri.LocalPath);
				}
				catch (Exception e)
				{
					m_error = e.Message;
				}
			}
			else
			{
				m_bytes = new byte[0];
			}
		}

		// Null on success, else the failure's message.
		public string error
		{
			get { return m_error; }
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				if (m_bytes != null)
					t.LoadImage(m_bytes);
				return t;
			}
		}

		object IEnumerator.Current
		{
			get { return null; }
		}

		// The request is done when it is made: a coroutine waiting on it goes on at once.
		bool IEnumerator.MoveNext()
		{
			return false;
		}

		void IEnumerator.Reset()
		{
		}
	}

	// Progress of a background job (scene loading); whoever runs the job sets the state.
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}
}
