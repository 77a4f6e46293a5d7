/*
 * Wraps the Java class named in CLASS_NAME so that C# code can hold it through the JavaObjWrapper
 * base class. The pointer constructor adopts an existing native object, while the client
 * constructor asks the base class to build a new one.
 */
namespace Com.Google.Android.Gms.Games
{
	/// <summary>
	/// <para>Base method implementation</para>
	/// </summary>
	/// <java-name>
	/// com/google/android/gms/games/Games$BaseGamesApiMethodImpl
	/// </java-name>
	public class Games_BaseGamesApiMethodImpl<R> : global::Google.Developers.JavaObjWrapper
		where R : global::Com.Google.Android.Gms.Common.Api.Result
	{
		/// <summary>
		/// JNI-style path with slashes, and the nested class written after a dollar sign.
		/// </summary>
		const string CLASS_NAME = "com/google/android/gms/games/Games$BaseGamesApiMethodImpl";
		
		/// <summary>
		/// <para>External constructor</para>
		/// </summary>
		public Games_BaseGamesApiMethodImpl(global::System.IntPtr ptr)
			: base(ptr)
		{
		}
		
		/// <java-name>
		/// Games$BaseGamesApiMethodImpl
		/// </java-name>
		public Games_BaseGamesApiMethodImpl(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1)
		{
			// The client is the only constructor argument, so the Java constructor chosen must
			// take a single GoogleApiClient.
			CreateInstance (CLASS_NAME, new object[]{
				arg_GoogleApiClient_1});
		}
	}
}
