using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/// <summary>
/// sfx表
/// </summary>
	[Serializable]
	public class LANRARIASfxRefObj : _IALBasicRefObj
	{
	    public long id;
	    /// <summary>
	    /// 0 means the effect's end time comes from network messages rather than a fixed duration.
	    /// </summary>
	    public long duration;                       // 持续时间, 如果该值为 0 那么需要根据通信来确定消失时间
	    public bool use_forward_rotation;           // 使用旋转 - 仅在编辑器起作用 Look at Rotation
	    public WCGGSfxIndex	 	sfx_index;		    // 特效序列化信息
		public List<long> audio_id;	                // 音效id
		public EWCGPlayPos		play_pos;			// 播放位置类型
		/// <summary>
		/// Minimum and maximum number of pooled instances for this effect.
		/// </summary>
		public int min_cache_count;	                // 最小缓存数
		public int max_cache_count; 				// 最大缓存数
		public bool follow_actor_rotate;	        // 跟随actor转向
		public bool break_actor_pos;		        // 打断角色位置 		用来保存Use this	
		/// <summary>
		/// If not set, effects created at runtime become children of the scene manager.
		/// </summary>
		public bool connect_src;			        // 使用源头位置 		如果不设置该字段, 那么动态创建的sfx属于scenemanager的子物体		
		public EWCGModelType 		sfx_type;	    //sfx类型	2d还是3d
		public float sfx_2d_delta_y;                // 2d特效Y轴偏移距离
		public bool is_relation_sfx_scale;          // sceney 会受到场景缩放影响
		public bool fly_hide;                       // 飞行中隐藏

		public long _refId 
		{
			get
			{
				return id;
			}
		}
	}
	
	public class WCGSOSfxRefSet : _TALSOBasicRefSet<LANRARIASfxRefObj>
	{
	    public static string assetPath 
	    {
	        get {
	            return "refdata/game_refdata.unity3d";
	        }
	    }
	    
	    public static string objName 
	    {
	        get {
	            return "sfx";
	        }
	    }
	}
