/*
 * Typed shapes of the JSON answers to place, cancel, replace and update calls, filled by
 * Newtonsoft.Json through the JsonProperty names so the C# property names can differ from the wire
 * names. Each execution report holds the market-level status and error code, plus one instruction
 * report per instruction in the list under instructionReports. A replace answer nests a cancel
 * report and a place report inside each of its instruction reports, so one replace step carries
 * three statuses. The extension methods at the end let cancel and replace reports be checked with
 * the same Utils.RepOK call as the rest.
 */
using Newtonsoft.Json;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using System;
using System.Collections.Generic;

namespace NortaTor.Classes.TO
{
    /*Answers to place, cancel, replace and update. Every execution report uses
      ExecutionReportStatus/ExecutionReportErrorCode and every instruction report
      InstructionReportStatus/InstructionReportErrorCode: Utils.RepOK and OrderActions.ErrorLog
      read them through dynamic.*/

    public class PlaceExecutionReport
    {
        [JsonProperty(PropertyName = "customerRef")]
        public string CustomerRef { get; set; }

        [JsonProperty(PropertyName = "status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        /// <summary>
        /// Stays null, not an empty list, when the JSON has no instructionReports field, because
        /// Newtonsoft.Json leaves absent properties at their default; code that loops over it has
        /// to allow for null.
        /// </summary>
        [JsonProperty(PropertyName = "instructionReports")]
        public List<PlaceInstructionReport> InstructionReports { get; set; }
    }

    public class PlaceInstructionReport
    {
        [JsonProperty(PropertyName = "status")]
        public InstructionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "instruction")]
        public PlaceInstruction Instruction { get; set; }

        [JsonProperty(PropertyName = "betId")]
        public string BetId { get; set; }

        /// <summary>
        /// Nullable, as are the two sizes below, so a report without placedDate,
        /// averagePriceMatched or sizeMatched keeps null instead of DateTime.MinValue or 0; a null
        /// size matched is therefore not the same as a size of 0.
        /// </summary>
        [JsonProperty(PropertyName = "placedDate")]
        public DateTime? PlacedDate { get; set; }

        [JsonProperty(PropertyName = "averagePriceMatched")]
        public double? AveragePriceMatched { get; set; }

        [JsonProperty(PropertyName = "sizeMatched")]
        public double? SizeMatched { get; set; }
    }

    public class CancelExecutionReport
    {
        [JsonProperty(PropertyName = "customerRef")]
        public string CustomerRef { get; set; }

        [JsonProperty(PropertyName = "status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "instructionReports")]
        public List<CancelInstructionReport> InstructionReports { get; set; }
    }

    public class CancelInstructionReport
    {
        [JsonProperty(PropertyName = "status")]
        public InstructionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "instruction")]
        public CancelInstruction Instruction { get; set; }

        /// <summary>
        /// Not nullable, unlike the place sizes: a missing sizeCancelled reads as 0, so 0 can mean
        /// nothing cancelled or no value given.
        /// </summary>
        [JsonProperty(PropertyName = "sizeCancelled")]
        public double SizeCancelled { get; set; }

        [JsonProperty(PropertyName = "cancelledDate")]
        public DateTime? CancelledDate { get; set; }
    }

    public class ReplaceExecutionReport
    {
        [JsonProperty(PropertyName = "customerRef")]
        public string CustomerRef { get; set; }

        [JsonProperty(PropertyName = "status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "instructionReports")]
        public List<ReplaceInstructionReport> InstructionReports { get; set; }
    }

    public class ReplaceInstructionReport
    {
        [JsonProperty(PropertyName = "status")]
        public InstructionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Each half keeps its own status and error code, so the place half can fail while the
        /// cancel half succeeded; the status above is a third, separate value.
        /// </summary>
        [JsonProperty(PropertyName = "cancelInstructionReport")]
        public CancelInstructionReport CancelInstructionReport { get; set; }

        [JsonProperty(PropertyName = "placeInstructionReport")]
        public PlaceInstructionReport PlaceInstructionReport { get; set; }
    }

    public class UpdateExecutionReport
    {
        [JsonProperty(PropertyName = "customerRef")]
        public string CustomerRef { get; set; }

        [JsonProperty(PropertyName = "status")]
        public ExecutionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public ExecutionReportErrorCode ErrorCode { get; set; }

        [JsonProperty(PropertyName = "marketId")]
        public string MarketId { get; set; }

        [JsonProperty(PropertyName = "instructionReports")]
        public List<UpdateInstructionReport> InstructionReports { get; set; }
    }

    public class UpdateInstructionReport
    {
        [JsonProperty(PropertyName = "status")]
        public InstructionReportStatus Status { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public InstructionReportErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Holds the instruction this report answers, typed like the Instruction of the place and
        /// cancel reports.
        /// </summary>
        [JsonProperty(PropertyName = "instruction")]
        public UpdateInstruction Instruction { get; set; }
    }
}

namespace NortaTor
{
    /// <summary>
    /// report.RepOK() for the cancel and replace reports: Utils.RepOK, so a null report is not OK.
    /// </summary>
    public static class ReportExtensions
    {
        /// <summary>
        /// As an extension method it can be called on a null variable without throwing; r then
        /// arrives null and is passed straight on.
        /// </summary>
        public static bool RepOK(this CancelExecutionReport r)
        {
            return Utils.RepOK(r);
        }

        /// <summary>
        /// Same pass-through for replace reports; which statuses are read is left to Utils.RepOK.
        /// </summary>
        public static bool RepOK(this ReplaceExecutionReport r)
        {
            return Utils.RepOK(r);
        }
    }
}
