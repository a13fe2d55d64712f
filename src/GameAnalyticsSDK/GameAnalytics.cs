/*
 * Declares integer-backed enums for progression status, message severity, resource flow direction
 * and gender; StartLevelEffect passes GAProgressionStatus.Start when a level opens.
 */
using UnityEngine;

namespace GameAnalyticsSDK {
    #region Provides the progress status used by the progression event
    public enum GAProgressionStatus {
        Undefined = 0,
        Start = 1,
        Complete = 2,
        Fail = 3,
    }
    #endregion

    #region Provides the message severity used by the message event  
    public enum GAErrorSeverity {
        Undefined = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }
    #endregion

	public enum GAResourceFlowType{
		Undefined = 0,
		/// <summary>
		/// Source and Sink take the implicit values 1 and 2 after Undefined, as male and female do
		/// below.
		/// </summary>
		Source,
		Sink
	}

	public enum GAGender{
		Undefined = 0,
		male,
		female
	}
}
