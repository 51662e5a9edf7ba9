/*
 * Lists four click error kinds in the SDK namespace: an invalid or unrecognized URI, an age gate
 * failure, and an internal error.
 */
using UnityEngine;
using ChartboostSDK;


namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	};
}
