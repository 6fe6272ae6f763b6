// Stand-in for LidarWare.Tools.GoogleTileRequest.
namespace LidarWare.Tools
{
    using System;
    using System.IO;

    public static class GoogleTileRequest
    {
        public static void CheckTileLocalPath()
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LidarWare", "Tiles"));
        }
    }
}
