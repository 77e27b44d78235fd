/*
 * Builds a stream id from the configured RTMP host and port and the room and player ids.
 */
using com.avalon.constant;
namespace com.avalon.platform.utils
{
    /// <summary>
    /// Stream工具类
    /// </summary>
	public class StreamUtils {

        // 生成streamId
        public static string GetStreamId(string RoomId, string PlayerId) {
            // For example, host "h", port 1935, room "12" and player "34" give
            // "h:1935/avalon_dev/12_34&34".
            return string.Format("{0}:{1}/{2}/{3}_{4}&{5}", Config.rtmpHost, Config.rtmpPort, "avalon_dev", RoomId, PlayerId, PlayerId);
        }
	}
}
