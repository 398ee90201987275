/*
 * Declares two enums: one naming the kind of result a network-programming computation produces,
 * with explicit values 0 to 5, and one naming the pressed button, with none as 0.
 */
namespace Pelbevel.MyApp.NetProgramming
{
    // ReSharper disable InconsistentNaming
    public enum NPResultType { Unknown = 0, 
                               MinGeneratingTree = 1, 
		                       MinRoad = 2, 
		                       MinRoadLength = 3, 
	                           GetMaxFlow = 4, 
		                       StartTime = 5 };

    /// <summary>
    /// Only none has an explicit value, so the rest count up from it: btnSelect is 1 and btnEndApex
    /// is 6.
    /// </summary>
    public enum PushedButton { none=0, 
                               btnSelect, 
                               btnApex, 
                               btnMoveApex, 
                               btnEdge, 
                               btnStartApex, 
                               btnEndApex }

}
// ReSharper restore InconsistentNaming
