using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example host with the command lines a person types, after resetting the static state.
/// </summary>
public abstract class HostTest
{
	protected Program host;

	protected HostTest()
	{
		PlayerPrefs.DeleteAll();
		AdManager.adMobAds = AdManager.unityAds = 0;
		Application.openedURL = null;
		host = new Program(false);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
			host.Run(line);
	}

	protected T Get<T>(string name) where T : Component
	{
		return host.Find(name).GetComponent<T>();
	}
}
