/*
 * Keeps a server time as a base value plus a stopwatch started when that value arrived, so reads
 * after a successful request need no network call. Until a time is obtained, reading Time makes a
 * blocking request at most once every 10 seconds. After one request succeeds, no further request
 * is made.
 */
using System;
using System.Diagnostics;
using System.Net.Http;

/// <summary>
/// 网络时间：向时间服务器（环境变量 TIME_URL）取一次 Date 头，再加上之后经过的时间。
/// 没有网络时间时为 -1，之后每次读取最多 10 秒再请求一次。
/// </summary>
public class TimeGetter {

    private long wangLuoTime = -1;                               //  服务器的时间（毫秒）
    private readonly Stopwatch jiShi = new Stopwatch();          //  取得服务器时间之后经过的时间
    /// <summary>
    /// Starting at -10000 lets the very first read make its request at once.
    /// </summary>
    private long shangCiQingQiu = -10000;                        //  上次请求的时刻

    private static TimeGetter _instance;

    public static TimeGetter Instance {
        get {
            if (_instance == null) {
                _instance = new TimeGetter();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 1970年以来的毫秒数（UTC），没有网络时间时为 -1
    /// </summary>
    public long Time {
        get {
            if (wangLuoTime == -1 && Environment.TickCount64 - shangCiQingQiu >= 10000) {
                shangCiQingQiu = Environment.TickCount64;
                QingQiuTime();
            }
            return wangLuoTime == -1 ? -1 : wangLuoTime + jiShi.ElapsedMilliseconds;
        }
    }

    //请求服务器的时间
    private void QingQiuTime() {
        string url = Environment.GetEnvironmentVariable("TIME_URL");
        if (string.IsNullOrEmpty(url)) {
            return;
        }
        // A request can block for up to 3 s. A failure or timeout is swallowed and leaves the time
        // at -1.
        try {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) }) {
                // The response status is not checked: any reply with a Date header is used, and
                // that header holds whole seconds only.
                DateTimeOffset? date = client.Send(new HttpRequestMessage(HttpMethod.Get, url)).Headers.Date;
                if (date.HasValue) {
                    wangLuoTime = date.Value.ToUnixTimeMilliseconds();
                    jiShi.Restart();
                }
            }
        } catch (Exception) {
        }
    }

    /// <summary>
    /// 转换时间：该时刻在本机时区的 {时, 分, 秒}
    /// </summary>
    public int[] ZhuanHuanTime(long ms) {
        // In a UTC+8 time zone, ms 0 gives {8, 0, 0}.
        DateTimeOffset t = DateTimeOffset.FromUnixTimeMilliseconds(ms).ToLocalTime();
        return new int[] { t.Hour, t.Minute, t.Second };
    }
}
