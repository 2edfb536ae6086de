namespace caltetra
{
	/// <summary>
	/// No explicit values, so members are numbered 0 to 7 in order; reordering or inserting one
	/// changes the codes sent to the server.
	/// </summary>
	public enum UserEventReportType
	{
	    USR_EVENT_REPORT_TYPE_VIDEO_PLAY,	    //视频播放
	    USR_EVENT_REPORT_TYPE_VIDEO_LIKE,	    //视频点赞
	    USR_EVENT_REPORT_TYPE_GAME_DOWNLOAD,	//游戏点击下载
	    USR_EVENT_REPORT_TYPE_VIDEO_DOWNLOAD,	//视频点击下载
	    USR_EVENT_REPORT_TYPE_VIDEO_SHARE,	    //视频分享
	    USR_EVENT_REPORT_TYPE_GAME_SHARE,	    //游戏分享
	    USR_EVENT_REPORT_TYPE_SCENERY_SPOT_LIKE, //风景点攒
	    USR_EVENT_REPORT_TYPE_SCENERY_SPOT_VIEW, //风景点浏览
	};

	/// <summary>
	/// Values are command codes shared with the server, so never renumber them; the gaps between
	/// ranges are used by no member.
	/// </summary>
	public enum JceCmd
	{
		LoadBasicData = 1,
		    GetVideoNavigation = 3, //获取视频导航栏及文字
		    GetGameNavigation = 4, //获取游戏导航栏及文字
		    LoadVideoRecommend = 5, //获取视频运营推荐
		    LoadGameRecommend = 6, //获取游戏运营推荐
		    GetVideoByTopic = 7, //获取某一主题下所有视频
		    GetGameByTopic = 8, //获取某一主题下所有游戏
		    GetVideoByBrand = 9, //获取合作系列视频
		    GetVideoByCate = 10, //获取某一分类下所有视频
		    GetGameByCate = 11, //获取某一分类下所有游戏
		    GetVideoTopicInfo = 12, //获取单个视频主题详情
		    GetGameTopicInfo = 13, //获取单个游戏主题详情
		    GetVideoBrandInfo = 14, //获取单个视频合作系列详情
		    GetVideoDetail = 15, //获取视频详情
		    GetGameDetail = 16, //获取游戏详情
		    GetVideoPlayUrl = 17, //获取视频播放URL

		    GetVideoTopicList = 18, //获取视频主题列表
		    GetGameTopicList = 19, //获取游戏主题列表

		    /// <summary>
		    /// VR variants of the plain video commands, kept under their own codes 20 to 26.
		    /// </summary>
		    VRGetVideoNavigation = 20, //VR电影 战术Vr 赛车动作，自然风光
		    VRGetVideoTopicInfo = 21, //VR电影 战术Vr 赛车动作，自然风光
		    VRGetVideoByTopic = 22, //VR电影 战术Vr 赛车动作，自然风光
		    VRGetVideoByCate = 23, //VR电影 战术Vr 赛车动作，自然风光
		    VRGetVideoTopicList = 24, //VR电影 战术Vr 赛车动作，自然风光
		    VRLoadVideoRecommend = 25, //VR电影 战术Vr 赛车动作，自然风光
		    VRGetVideo = 26, //VR电影 战术Vr 赛车动作，自然风光
		    GetScenerySpotList = 27, //风景点列表
		    GetScenerySpotDetail = 28, //风景点详情


		    SearchContent = 101, //搜索

		    //user manage
		    GetUserInfo = 201, //获取用户信息
		    CommitPlayRecord = 202, //提交播放记录
		    DeletePlayRecord = 203, //删除播放记录
		    GetPlayRecord = 204, //获取播放记录
		    CommitVideoLike = 205, //提交赞
		    DeleteVideoLike = 206, //删除赞
		    GetVideoLike = 207, //获取用户赞的记录

		    //event
		    UserEventReport = 301, //上报用户事件
		    ReportSniffStatus = 302, //上报侧挂流程
		    ReportPlayStatus = 303, //上报播放

		    //screen profile
		    ReportScreenProfile = 304, //上报大屏端系统、软硬件情况
		    GetScreenProfile    = 401,

		    GetVRManufacturer = 402,
		    
		    //comment
            WriteComment = 501,
            GetCommentList = 502,
            DelComment = 503,
            LoginComment = 504,
            GetPostCommentNumber = 505,

		    //other
		    GetSniffDomain = 1001,
		    CheckSelfAppUpdate = 1002, //检查大屏端软件更新
		    LoadConfig = 1003, //拉取大屏端配置信息

		/// <summary>
		/// Declared last but valued 0, so default(JceCmd) and an unset field read as Empty.
		/// </summary>
		Empty = 0, //空状态
	};
}
