/*
 * Describes one attendance record for a reader and a person. Every value is fixed in the
 * constructor and the properties are get-only, so each instance is identical and cannot be altered
 * after construction.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class AttendanceReportModel
    {

        public AttendanceReportModel()
        {
            caObjectID = "4c3b181c-5803-4d6b-a076-4c984a800f16";
            ReaderName = "1-1 Panel_1_Reader_1";
            Name = "1-1 Panel_1_Reader_1";
            FacNo = 0;
            LastName = "Person1Last";
            PnlNo = 1;
            DeviceNo = 1;
            EDate = "2022-01-26T15:01:34.677";
            Status = 5;
            frstName = "Person1First";
            Badge = 123;
            // UTCOffSet is a plain int, and this type attaches no unit or conversion to it.
            UTCOffSet = 360;
        }
        public string caObjectID { get; }
        public string ReaderName { get; }
        public string Name { get; }
        public int FacNo { get; }
        public string LastName { get; }
        public int PnlNo { get; }
        public int DeviceNo { get; }
        public string EDate { get; }
        public int Status { get; }
        public string frstName { get; }
        public int Badge { get; }
        public int UTCOffSet { get; }
    }
}
