// Stand-in for the Windows Phone 8 billing class WP8Utils.IAP. The game only creates one; on this
// platform billing goes through the GoogleIAB stand-in, so the class is empty.
namespace WP8Utils
{
	public class IAP
	{
	}
}
