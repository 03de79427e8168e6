/*
 * Plain data holder pairing a photo image with its sequence number, optional date and title.
 */
using System;
using System.Drawing;

namespace VelriRex.GuardStation
{
    public class PhotoProperties
    {
        public string SeqNo { get; set; }
        public DateTime? Edate { get; set; }
        public string Title { get; set; }
        public Image Photo { get; set; }
    }
}
