/*
 * A MonoBehaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class OneStoreErrorCode : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
