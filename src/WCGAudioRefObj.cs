/*
 * Audio clip record keyed by its own id. It carries the resource index, duration, cache-count
 * bounds, fade settings and flags for ignoring fog and screen distance.
 */
using System;
using GarvaFen;

[Serializable]
public class WCGAudioRefObj : GarvaFen._IALBasicRefObj
{
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;

    public WCGGAudioIndex resIndex;
    public long duration;
    public int min_cache_count;
    public int max_cache_count;

    public float fade_in_time;
    public float fade_out_time;
    public float fade_in_tar_value;
    public bool is_ignore_fog;
    public bool is_ignore_screen_distance;
}
