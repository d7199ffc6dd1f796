using UnityEngine;

/// <summary>
/// Component with no behaviour yet.
/// </summary>
public class InputAggregator : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
	}
}
