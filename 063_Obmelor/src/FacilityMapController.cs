/*
 * Finds where a device sits on a facility map and places its LED marker over a scaled copy of the
 * map image. DoorItem is a display item for a reader on a panel and flags certain ACU panel types.
 * GetFacilityMap loads the device's point into MapPoint and returns the map record.
 * CalculateImageLocationAndScale fits the map image into the fixed view.
 * GetPointerLocationOnMapView combines both results, so it needs MapPoint set and gives the fitted
 * position only after the image has been fitted.
 */
using System;
using System.Data;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System.Drawing;

public class DoorItem
{
    private string displaymember;
    private int pnlRef;
    private int rdrNo;
    private bool newType;

    public DoorItem(int pPnlRef, int pRdrNo, string pDescription, int pPanelType)
    {
        pnlRef = pPnlRef;
        rdrNo = pRdrNo;
        displaymember = pDescription;
        // NewType is true only for the five listed ACU panel types; any other value leaves it
        // false.
        newType = (pPanelType.Equals((int)PanelType.ACU_DualReader)
                || pPanelType.Equals((int)PanelType.ACU_TCP)
                || pPanelType.Equals((int)PanelType.ACU_TCP_DualReader)
                || pPanelType.Equals((int)PanelType.ACU_XF))
                || pPanelType.Equals((int)PanelType.ACU_XF_DualReader);
    }

    public string Displaymember
    {
        get { return displaymember; }
        set { displaymember = value; }
    }
    public int PnlRef
    {
        get { return pnlRef; }
    }
    public int ReaderNo
    {
        get { return rdrNo; }
    }
    public bool NewType
    {
        get { return newType; }
    }
}


public class FacilityMap
{
    /// <summary>
    /// These view dimensions are the box the map image is fitted into. LED_IMAGE_SIZE is the marker
    /// size used to offset the pointer.
    /// </summary>
    public static int MAP_IMAGE_WIDTH = 447;  //Width of Map Image
    public static int MAP_IMAGE_HEIGHT = 292;  //Height of Map Image
    public static int LED_IMAGE_SIZE = 16;

    public static string CSS_PIXELS = "px";

    private MapPoint mapPoint;
    public int Type { get; set; }
    public int Panel { get; set; }
    public int Device { get; set; }
    public MapPoint MapPoint { get { return mapPoint; } }

    // Map Image location in map view control 
    private Point imageTopLeft = new Point();
    private Point imageTopRight = new Point();
    private Point imageBottomLeft = new Point();
    private Point imageBottomRight = new Point();

    /// <summary>
    /// Until CalculateImageLocationAndScale runs, the scale is 1 and the corner points are (0,0).
    /// The pointer is then placed as if the image were unscaled at the top left of the view.
    /// </summary>
    private float imageScale = 1; // 1 map pixel = imageScale view pixels

    public FacilityMap()
    {
    }

    public FacilityMap(int type, int panel, int device)
    {
        this.Type = type;
        this.Panel = panel;
        this.Device = device;
    }

    public void CalculateImageLocationAndScale(int imageWidth, int imageHeight)
    {
        int viewWidth = MAP_IMAGE_WIDTH;
        int viewHeight = MAP_IMAGE_HEIGHT;

        int imgWidth = imageWidth;
        int imgHeight = imageHeight;

        float imageRatio = (float)imgWidth / imgHeight;
        float viewRatio = (float)viewWidth / viewHeight;

        // A relatively wider image fills the view width and is centred vertically. Example: an
        // 894x292 image has a ratio of about 3.06, above the view's 1.53, so imageScale is 447/894
        // = 0.5. The scaled height is 146, the top edge sits at (292 - 146) / 2 = 73 and the
        // bottom at 219.
        if (imageRatio > viewRatio)
        {
            imageScale = (float)viewWidth / imgWidth;
            imageTopLeft.X = 0;
            imageTopLeft.Y = (int)(viewHeight - (imgHeight * imageScale)) / 2;
            imageTopRight.X = (int)(imageTopLeft.X + (imgWidth * imageScale));
            imageTopRight.Y = imageTopLeft.Y;
            imageBottomLeft.X = imageTopLeft.X;
            imageBottomLeft.Y = (int)(imageTopLeft.Y + (imgHeight * imageScale));
            imageBottomRight.X = (int)(imageTopLeft.X + (imgWidth * imageScale));
            imageBottomRight.Y = imageBottomLeft.Y;
        }
        else
        {
            imageScale = (float)viewHeight / imgHeight;
            // A taller image fills the view height and is centred horizontally. Example: 292x584
            // gives scale 0.5 and a scaled width of 146, so the left edge is at 301 / 2 = 150 with
            // integer division.
            imageTopLeft.X = (int)(viewWidth - (imgWidth * imageScale)) / 2;
            imageTopLeft.Y = 0;
            imageTopRight.X = (int)(imageTopLeft.X + (imgWidth * imageScale));
            imageTopRight.Y = imageTopLeft.Y;
            imageBottomLeft.X = imageTopLeft.X;
            imageBottomLeft.Y = (int)(imageTopLeft.Y + (imgHeight * imageScale));
            imageBottomRight.X = (int)(imageTopLeft.X + (imgWidth * imageScale));
            imageBottomRight.Y = imageBottomLeft.Y;
        }
    }

    public DataSet GetFacilityMap()
    {
        // The full device list is read only to find the description of the matched point.
        DataSet dataSetDevices = ClientData.GetResultSet("DeviceListForFacilityMaps");

        QueryParamList parameters = new QueryParamList();
        parameters.Add(new QueryParamObj("Type", System.Data.DbType.Int32, this.Type));
        parameters.Add(new QueryParamObj("PanelNo", System.Data.DbType.Int32, this.Panel));
        parameters.Add(new QueryParamObj("DevNo", System.Data.DbType.Int32, this.Device));
        DataSet dataSet = ClientData.GetResultSet("facilitymapspointsbydevice", parameters);

        // Only the first matching point row is used. With no match the method returns null, and
        // MapPoint keeps whatever an earlier call set.
        if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
        {
            mapPoint = new MapPoint();
            mapPoint.MapPointId = Convert.ToInt32(dataSet.Tables[0].Rows[0]["MapPointId"]);
            mapPoint.MapNo = Convert.ToInt32(dataSet.Tables[0].Rows[0]["MapId"]);
            mapPoint.Type = Convert.ToInt32(dataSet.Tables[0].Rows[0]["Type"]);
            mapPoint.PanelNo = Convert.ToInt32(dataSet.Tables[0].Rows[0]["PanelNo"]);
            mapPoint.DeviceNo = Convert.ToInt32(dataSet.Tables[0].Rows[0]["DevNo"]);
            mapPoint.PointX = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PtX"]);
            mapPoint.PointY = Convert.ToSingle(dataSet.Tables[0].Rows[0]["PtY"]);

            if (dataSetDevices != null && dataSetDevices.Tables.Count > 0)
            {
                // The filter matches DeviceType, PanelId and DeviceId against the point's values.
                // When no device row matches, Description stays unset.
                DataRow[] row = dataSetDevices.Tables[0].Select("DeviceType = " + mapPoint.Type
                    + " and PanelId=" + mapPoint.PanelNo
                    + " and DeviceId=" + mapPoint.DeviceNo);
                if (row != null && row.Length > 0)
                    mapPoint.Description = row[0]["Description"].ToString();
            }

            parameters = new QueryParamList();
            parameters.Add(new QueryParamObj("MapId", DbType.Int32, this.mapPoint.MapNo));
            return ClientData.GetResultSet("facilitymapsbyid", parameters);
        }
        return null;
    }

    public Point GetPointerLocationOnMapView()
    {
        // mapPoint is null unless GetFacilityMap found a point. Example: point (100, 40), scale
        // 0.5 and image top-left (0, 73) give x = 50 + 0 + 2 - 8 = 44 and y = 20 + 73 - 8 = 85.
        float x = mapPoint.PointX;
        float y = mapPoint.PointY;
        // calculate x, y on view from image coordinates
        x = x * this.imageScale;
        y = y * this.imageScale;
        // Take into account that viewMapPoint.X, viewMapPoint.Y reference to topleft corner of the pointer
        // but mapModelObj.X, mapModelObj.Y reference to top center point of the pointer 
        x = x + this.imageTopLeft.X + 2 - LED_IMAGE_SIZE / 2;
        y = y + this.imageTopLeft.Y - LED_IMAGE_SIZE / 2;

        // The mapModelObj.X, mapModelObj.Y reference to top left corner
        return new Point((int)x, (int)y);
    }
}


public class MapPoint
{
    public int MapPointId { get; set; }
    public int MapNo { get; set; }
    public int Type { get; set; }
    public int PanelNo { get; set; }
    public int DeviceNo { get; set; }
    public float PointX { get; set; }
    public float PointY { get; set; }
    public string Description { get; set; }

    public MapPoint()
    {
    }
}
