/*
 * Holds one archived event response as plain settable properties: the event's identifiers, text,
 * location, type, date and priority, alongside the operator and workstation that responded and the
 * time of the response.
 */
using System;

public class ArchiveResponses
{
    public string EventResponseId
    { get; set; }

    public string EventResponse
    { get; set; }

    /// <summary>
    /// The sequence number is kept as a string, and nothing here parses or checks its format.
    /// </summary>
    public string EventSeqNo
    { get; set; }

    public string EventDescription
    { get; set; }

    public string EventLocation
    { get; set; }

    public string EventEventType
    { get; set; }

    public DateTime EventEDate
    { get; set; }

    public int EventPriority
    { get; set; }

    public string Operator
    { get; set; }

    public string WorkstationName
    { get; set; }

    public string WorkstationNumber
    { get; set; }

    public DateTime EventResponseDateTime
    { get; set; }

    public ArchiveResponses()
    {

    }
}
