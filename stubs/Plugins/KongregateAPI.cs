// Stand-in for the Kongregate web bridge (KongregateAPI): there is no web page to talk to, so the
// statistics it would submit are logged.
using UnityEngine;

public class KongregateAPI : MonoBehaviour
{
	public static void SubmitData(string statisticName, int value)
	{
		Debug.Log("kongregate: " + statisticName + " = " + value);
	}
}
