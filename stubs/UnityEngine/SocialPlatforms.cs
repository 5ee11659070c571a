// A plain stand-in for the Unity engine, not Unity itself. reklam names this namespace but calls
// nothing in it; one empty type lets the namespace exist.

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
