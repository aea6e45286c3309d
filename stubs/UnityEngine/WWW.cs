// Stand-in for UnityEngine (Unity engine): WWW (a GET request run in the background) and AsyncOperation.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	// A coroutine that yields it waits (as a nested IEnumerator) until the request has finished.
	public sealed class WWW : IEnumerator
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task<byte[]> m_request;

		public WWW(string url)
		{
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
				m_request = Task.Run(() => File.ReadAllBytes(uri.LocalPath));
			else
				m_request = s_client.GetByteArrayAsync(url);
		}

		internal bool isDone
		{
			get { return m_request.IsCompleted; }
		}

		// Null on success, else the failure's message (null while still running).
		public string error
		{
			get
			{
				if (!m_request.IsCompleted || m_request.Status == TaskStatus.RanToCompletion)
					return null;
				Exception e = m_request.Exception != null ? m_request.Exception.GetBaseException() : null;
				return e != null ? e.Message : "request cancelled";
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				if (m_request.Status == TaskStatus.RanToCompletion)
					t.LoadImage(m_request.Result);
				return t;
			}
		}

		object IEnumerator.Current
		{
			get { return null; }
		}

		bool IEnumerator.MoveNext()
		{
			return !isDone;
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
