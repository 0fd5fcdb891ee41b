/*
 * Serializable in-app status: in progress 0, complete 1, idle 2.
 */
using UnityEngine;

[System.Serializable]
public enum InAppStatus
{
	IN_APP_INPROGRESS = 0,
	IN_APP_COMPLETE = 1,
	IN_APP_IDLE = 2
}
