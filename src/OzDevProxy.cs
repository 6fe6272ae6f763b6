/*
 * Wraps one client proxy behind a lazily created singleton, so every caller shares one connection
 * and its properties. Callers must set URLString before calling Connect, which then fills
 * ComputeParam, DevID and DevName from the device's replies. Reading takes two steps:
 * BeginQueryData starts a time-range query, and each GetNextOzData call pulls and converts one
 * record from it.
 */
namespace OzLidarTemporalAnalyst
{
    using System;
    using VELNONIA.OzData;
    using LidarWare.Tools;

    public class OzDevProxy
    {
        #region Private Fields

        private VELNONIA.OzDCUClient.DCUProxy _proxy = new VELNONIA.OzDCUClient.DCUProxy();

        private static OzDevProxy _instance;
        #endregion

        public static OzDevProxy Instance
        {
            get
            {
                // The instance is created on first access, and later reads return that same
                // object.
                if (_instance == null) _instance = new OzDevProxy();
                return _instance;
            }
        }

        public string URLString { get; set; }

        public OzComputeParam ComputeParam { get; set; }

        public Guid DevID { get; set; }

        public string DevName { get; set; }
        #region Public Methods

        public bool Connect()
        {
            bool ret = false;
            // Any exception is swallowed and reported only as a false return. Properties whose
            // assignment was not reached keep their earlier values.
            try
            {
                OzLidarBasicInfo basicInfo = _proxy.Connect(URLString, 59386);
                ComputeParam = _proxy.GetComputeParam();
                DevID = basicInfo.DevID;
                DevName = basicInfo.DevName;
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public void Disconnect()
        {
            try
            {
                _proxy.Disconnect();
            }
            catch
            {
            }
        }

        public void BeginQueryData(DateTime dtFrom, DateTime dtTo)
        {
            // The range includes dtFrom and excludes dtTo, so the adjacent ranges 10:00–11:00 and
            // 11:00–12:00 never return a record stamped 11:00 twice.
            _proxy.BeginQueryRawData(dtFrom, dtTo, BoundType.FromBoundInclusiveToBoundExclusive);
        }

        public OzRawData GetNextOzData()
        {
            // Each call takes the next record of the query that BeginQueryData started and
            // converts it to OzRawData.
            return VELNONIA.OzDCUData.OzDCUDataHelper.ToOzRawData(_proxy.GetNextData());
        }
        #endregion
    }
}
