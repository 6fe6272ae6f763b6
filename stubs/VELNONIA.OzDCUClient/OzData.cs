// Stand-in for the lidar unit's data types (VELNONIA.OzData).
namespace VELNONIA.OzData
{
    using System;

    public class OzLidarBasicInfo
    {
        public Guid DevID { get; set; }

        public string DevName { get; set; }
    }

    public class OzComputeParam
    {
    }

    public class OzRawData
    {
        public DateTime Time { get; set; }

        public double[] Values { get; set; }
    }

    public enum BoundType
    {
        FromBoundInclusiveToBoundExclusive
    }
}
