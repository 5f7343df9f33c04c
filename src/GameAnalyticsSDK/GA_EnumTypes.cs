/*
 * Declares status, flow, gender and severity enums for GameAnalyticsSDK, each with Undefined fixed
 * at zero.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Undefined = 0,
		Start,
		Complete,
		Fail
	}

	public enum GAResourceFlowType
	{
		Undefined = 0,
		Source,
		Sink
	}

	public enum GAGender
	{
		Undefined = 0,
		male,
		female
	}

	public enum GAErrorSeverity
	{
		Undefined = 0,
		Debug,
		Info,
		Warning,
		Error,
		Critical
	}
}
