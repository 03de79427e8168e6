/*
 * Holds one event record: its source panel and device, the badge involved, a description and
 * acknowledgement details. Every property is get-only and set once in the constructor, so all
 * instances carry the same values.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class EventReportModel
    {

        public EventReportModel()
        {
            seqno = "b910f605-5f83-4fdc-bdd2-add739b22752";
            priority = 83;
            cat = 0;
            pnlNo = 1;
            eDate = "2022-01-11T17:55:36.413";
            deviceNo = 1;
            status = 1;
            facno = 1;
            badge = 1001;
            // The verbatim prefix is needed because class is a C# keyword; the property's name is
            // still class.
            @class = "BADGE Valid";
            description = "Badge: 1009 (1009-IL 0)";
            name = "1-1 Panel_1_Reader_1";
            arch = 16390;
            // ackOpr, seqno and caObjectID are GUID-shaped strings rather than Guid values, so
            // nothing checks their format.
            ackOpr = "1eeb696c-0e28-4702-8598-c379c95b45e1";
            ackTStamp = "2022-01-11T17:56:45.287";
            actions = "Auto-Acked";
            // respReq, hasPhoto, hasVideo and pending are independent bools, with no tie to
            // actions or to any other field.
            respReq = false;
            caObjectID = "a760f5c6-ca2b-4287-90e5-d1c93f635f52";
            tag = 1;
            hasPhoto = true;
            hasVideo = false;
            pending = false;
            utcOffset = 360;
        }
        public string seqno { get; }
        public int priority { get; }
        public int cat { get; }
        public int pnlNo { get; }
        public string eDate { get; }
        public int deviceNo { get; }
        public int status { get; }
        public int facno { get; }
        public int badge { get; }
        public string @class { get; }
        public string description { get; }
        public string name { get; }
        public int arch { get; }
        public string ackOpr { get; }
        public string ackTStamp { get; }
        public string actions { get; }
        public bool respReq { get; }
        public string caObjectID { get; }
        public int tag { get; }
        public bool hasPhoto { get; }
        public bool hasVideo { get; }
        public bool pending { get; }
        public int utcOffset { get; }
    }
}
