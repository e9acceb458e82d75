// Stand-in for the game's account server (the Parse SDK), kept in memory: an account is a set of
// keyed values; there is no current user until the host side (EngineLoop.LogIn) logs in.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		Dictionary<string, object> values = new Dictionary<string, object> ();

		public object this [string key] {
			get { return values [key]; }
			set { values [key] = value; }
		}

		public bool ContainsKey (string key) { return values.ContainsKey (key); }

		public T Get<T> (string key) { return (T)values [key]; }

		public Task SaveAsync () { return Task.CompletedTask; }
	}

	public class ParseUser : ParseObject
	{
		public static ParseUser CurrentUser { get; internal set; }
	}
}
