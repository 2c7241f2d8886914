/*
 * Runs the profile screen: nickname editing through the touch keyboard, a sound toggle stored in
 * PlayerPrefs, a rate button, and a confirmed reset of all progress. Start attaches the button
 * handlers. On the first visit it also shows a nickname guide, which the first nick button press
 * hides and marks as seen. While the keyboard is open, Update checks its text every frame against
 * a list of blocked substrings. Accepted text is written to Player and the label. Rejected text is
 * replaced by a fallback name, and a warning dialog is shown once per keyboard session, with
 * openfalg carrying that once-only state between frames and button presses.
 */
using UnityEngine;

public class PlayerProfileEditor : MonoBehaviour
{
	
	/// <summary>
	/// PlayerPrefs key that holds the sound flag as 1 or 0.
	/// </summary>
	private const string SOUND_KEY = "Sound";
	public UIButton nickButton;
	public UIButton resetButton;
	public UIButton soundButton;
	public UIButton rateMeButton;
	public RateMe rateMe;
	
	/// <summary>
	/// Becomes true once the blocked-name dialog has been shown. It is cleared only when the nick
	/// button is pressed while no keyboard is active, so a single keyboard session raises at most
	/// one dialog.
	/// </summary>
	public bool openfalg = false;
	public  UIText nickLabel;
	private TouchScreenKeyboard keyboard;
	private string nick;
	private UISoundButtonView soundButtonView;
	/// <summary>
	/// A nickname containing any of these substrings is rejected. Matching in Update is ordinal, so
	/// case and exact characters matter, and a duplicate entry changes nothing because one match is
	/// enough.
	/// </summary>
	private string[] blockedWords = new string[]
	{"法轮功","李洪志","信徒","主佛","活摘","陆雪琴","法輪功","西藏","圣战","疆独","新疆","东伊运",
		"东突","人间福报","自由新闻报","都市日报","头条日报","香港商报","香港电台","Discuss",
		"华富财经","新报网站","The Standard","Hong Kong Herald. 台湾报纸","中央社新闻网","中央日报网络报",
		"中时电子报","联合新闻网","自由时报","新台湾新闻","中华日报","民众电子报","交清电子报","东亚日报",
		"马祖日报","国语日报","八方国际资讯","自立晚报","台湾旺报","天下杂志","美洲台湾日报","经济日报",
		"苹果日报","壹周刊(台湾)","世界电影(台湾)","鑫报e乐网","工商时报","金融邮报(台湾股网)","30杂志",
		"农业电子报","双语学生邮报","中国时报新竹分社","1999亚太新新闻","台湾记者协会","生命力公益新闻网",
		"英文中国邮报","台英社","Taipei Times","天眼日报社","青年日报","世界新闻媒体网","非常新闻通讯社",
		"更生日报","彭博新闻社","彭博商业周刊","纽约时报","C-SPAN","明报","明报月刊","星岛日报","太阳报",
		"亚洲周刊","忽然1周","壹周刊","爽报","穿越浏览器","香港报纸","联合报","旺报","中华电视公司","客家电视台",
		"原住民族电视台","壹电视","澳洲广播电台中文网","荷兰国际广播电台中文网","Engadget中文网","博客大赛网站",
		"自由亚洲电台","自由欧洲电台","加拿大国际广播电台","法国国际广播电台","梵蒂冈广播电台","梵蒂冈亚洲新闻通讯社",
		"今日悉尼","澳大利亚时报澳奇网","中欧新闻网","北美中文网","南洋视界","华人今日网","多维新闻",
		"牛博网","博讯","香港独立媒体","媒体公民行动网","新头壳","主场新闻","香港人网","MyRadio","民间电台",
		"阳光时务周刊","开放杂志","苦劳网","留园网","新三才","希望之声国际广播电台","新唐人电视台","大纪元时报",
		"信报财经新闻","公教报","星岛日报消息","达赖喇嘛的智慧箴言","辛子陵","高文谦","心灵法门“白话佛法”系列节目",
		"世界报纸","周恩来","红太阳的陨落","CNN/NHK","彭博","美国有线电视频道","国际广播的电视节目","穆斯林",
		"达赖","美国之音","世维会","伊斯兰","真主","安拉","白话佛法","islam","黄祸","天藏","法西斯 ","右翼",
		"CND刊物和论坛","东方日报","内幕","中国茉莉花革命","美国之音","法广中文网","明镜网","大事件","北京之春",
		"多维","中央社","倍可亲","BBC","大纪元网","阿波罗新闻网","看中国专栏","万维读者网",
		"RFA","零八宪章","华尔街日报","法广新闻网","中国密报","民主中国","多维新闻网","万维博客","太陽報",
		"东网","世界日报","法广网","希望之声","世界新闻网","阿波罗网","内幕第28期","多维网","新纪元周刊387期",
		"中国时报","新唐人电视台网","南华早报","联合早报","星岛环球网","博讯网","金融时报" ,"南早中文网","新史记","金山桥",
		"牛泪","德国之声中文网","信报月刊","中国人权双周刊","明星新聞網","西藏之声","开放网","RFI","博谈网","观察者网",
		"路透社","香港经济日报","新纪元","纵览中国","爱思想","明镜新闻","动向杂志","争鸣杂志","DJY","茉莉花革命",
		"英国金融时报","明镜周刊","联合新闻","BBC"
		,"AV","草榴","性交","做爱","裸体","裸聊","性交易","援交","性感","诱惑","重口味","情色","做爱姿势",
		"性虐","肛交","口交","胸推","自慰","淫","卖身","偷欢","赤裸","勾引","强奸","迷奸","淫荡","高潮","偷精",
		"卖淫","性骚扰","意淫","破处","吹萧","打炮","失身","失禁","外遇","变态","出轨","呻吟","闷骚","风骚","调戏",
		"调教","不良","寻欢","推女郎","诱人","害羞","色撸","TD","撸","性乐","恋孕","爱爱","里番","天天干","性息","裸欲",
		"调教性奴","成人软件","sex聊天室","小姐裸聊","情色五月","美女祼聊","同居万岁","风流岁月","一本道","腹黑","滥情","暴君",
		"同居","人屠","撩人","专宠","禁忌","木耳","丰乳","翘臀","乳波","臀浪","浪臀","咪咪","小攻","小姐","妓女","很黄","他妈",
		"小右","小受","阿扁推翻","阿宾","阿賓","挨了一炮","爱液横流","安街逆","安局办公楼","安局豪华","安门事","安眠藥","案的准确","八九民","八九学",
		"八九政治","把病人整","邓小平","把学生整","罢工门","白黄牙签","败培训","办本科","办理本科","办理各种","办理票据","办理文凭",
		"办理真实","办理证书","办理资格","办文凭","办怔","办证","半刺刀","辦毕业","辦證","谤罪获刑","磅解码器","磅遥控器","宝在甘肃修",
		"保过答案","报复执法","爆发骚","北省委门","被打死","被指抄袭","被中共","本公司担","本无码","毕业證","变牌绝","辩词与梦",
		"冰毒","冰火毒","冰火佳","冰火九重","冰火漫","冰淫传","冰在火上","波推龙","博彩娱","博会暂停","博园区伪","不查都","不查全",
		"不思四化","布卖淫女","部忙组阁","部是这样","才知道只生","财众科技","采花堂","踩踏事","苍山兰","苍蝇水","藏春阁","藏獨","操了嫂",
		"操嫂子","策没有不","插屁屁","察象蚂","拆迁灭","车牌隐","成人电","成人卡通","成人聊","成人片","成人视","成人图","成人文","成人小",
		"城管灭","惩公安","惩贪难","充气娃","冲凉死","抽着大中","抽着芙蓉","出成绩付","出售发票","出售军","穿透仪器","春水横溢","纯度白",
		"纯度黄","次通过考","催眠水","催情粉","催情药","催情藥","挫仑","达毕业证","答案包","答案提供","打飞机专","打死经过","打死人",
		"打砸办公","大鸡巴","大雞巴","大纪元","大揭露","大奶子","大批贪官","大肉棒","大嘴歌","代办发票","代办各","代办文","代办学","代办制",
		"代辦","代表烦","代理发票","代理票据","代您考","代写毕","代写论","代孕","贷办","贷借款","贷开","戴海静","当代七整","当官要精","当官在于",
		"党的官","党后萎","党前干劲","刀架保安","导的情人","导叫失","导人的最","导人最","导小商","到花心","得财兼","的同修","灯草和","等级證","等屁民",
		"等人老百","等人是老","等人手术","邓爷爷转","邓玉娇","地产之歌","地下先烈","地震哥","帝国之梦","递纸死","点数优惠","电狗","电话监","电鸡",
		"甸果敢","蝶舞按","丁香社","丁子霖","顶花心","东北独立","东复活","东京热","東京熱","洞小口紧","都当警","都当小姐","都进中央","毒蛇钻","独立台湾",
		"赌球网","短信截","对日强硬","多美康","躲猫猫","俄羅斯","恶势力操","恶势力插","恩氟烷","儿园惨","儿园砍","儿园杀","儿园凶","二奶大","发牌绝","发票出",
		"发票代","发票销","發票","法车仑","法伦功","法轮","法轮佛","法维权","法一轮","法院给废","法正乾","反测速雷","反雷达测","反屏蔽","范燕琼","方迷香","防电子眼",
		"防身药水","房贷给废","仿真枪","仿真证","诽谤罪","费私服","封锁消","佛同修","夫妻交换","福尔马林","福娃的預","福娃頭上","福香巴","府包庇","府集中领",
		"妇销魂","附送枪","复印件生","复印件制","富民穷","富婆给废","改号软件","感扑克","冈本真","肛门是邻","岡本真","钢针狗","钢珠枪","港澳博球","港馬會","港鑫華",
		"高就在政","高考黑","高莺莺","搞媛交","告长期","告洋状","格证考试","各类考试","各类文凭","跟踪器","工程吞得","工力人","公安错打","公安网监","公开小姐",
		"攻官小姐","共狗","共王储","狗粮","狗屁专家","鼓动一些","乖乖粉","官商勾","官也不容","官因发帖","光学真题","跪真相","滚圆大乳","国际投注","国家妓",
		"国家软弱","国家吞得","国库折","国一九五七","國內美","哈药直销","海访民","豪圈钱","号屏蔽器","和狗交","和狗性","和狗做","黑火药的","红色恐怖",
		"红外透视","紅色恐","胡江内斗","胡紧套","胡錦濤","胡适眼","胡耀邦","湖淫娘","虎头猎","华国锋","华门开","化学扫盲","划老公","还会吹萧","还看锦涛",
		"环球证件","换妻","皇冠投注","黄冰","浑圆豪乳","活不起","火车也疯","机定位器","机号定","机号卫","机卡密","机屏蔽器","基本靠吼","绩过后付","激情电",
		"激情短","激情妹","激情炮","级办理","级答案","急需嫖","集体打砸","集体腐","挤乳汁","擠乳汁","佳静安定","家一样饱","家属被打","甲虫跳","甲流了",
		"奸成瘾","兼职上门","监听器","监听王","简易炸","江胡内斗","江太上","江系人","江贼民","疆獨","蒋彦永","叫自慰","揭贪难","姐包夜","姐服务",
		"姐兼职","姐上门","金扎金","金钟气","津大地震","津地震","进来的罪","京地震","京要地震","经典谎言","精子射在","警察被","警察的幌","警察殴打",
		"警察说保","警车雷达","警方包庇","警用品","径步枪","敬请忍","究生答案","九龙论坛","九评共","酒象喝汤","酒像喝汤","就爱插","就要色","举国体",
		"巨乳","据说全民","绝食声","军长发威","军刺","军品特","军用手","开邓选","开锁工具","開碼","開票","砍杀幼","砍伤儿","康没有不","康跳楼","考答案",
		"考后付款","考机构","考考邓","考联盟","考前答","考前答案","考前付","考设备","考试包过","考试保","考试答案","考试机构","考试联盟","考试枪",
		"考研考中","考中答案","磕彰","克分析","克千术","克透视","空和雅典","孔摄像","控诉世博","控制媒","口手枪","骷髅死","快速办","矿难不公","拉登说","拉开水晶",
		"来福猎","拦截器","狼全部跪","浪穴","老虎机","雷人女官","类准确答","黎阳平","李咏曰","理各种证","理是影帝","理证件","理做帐报","力骗中央","力月西",
		"丽媛离","利他林","连发手","聯繫電","炼大法","两岸才子","两会代","两会又三","聊视频","聊斋艳","了件渔袍","猎好帮手","猎枪销","猎槍","獵槍","领土拿","流血事",
		"六合彩","六死","六四事","六月联盟","龙湾事件","隆手指","陆封锁","陆同修","氯胺酮","乱奸","乱伦类","乱伦小","亂倫","伦理大","伦理电影","伦理毛","伦理片",
		"轮功","轮手枪","论文代","罗斯小姐","裸聊网","裸舞视","落霞缀","麻古","麻果配","麻果丸","麻将透","麻醉狗","麻醉枪","麻醉槍","麻醉藥","蟆叫专家","卖地财政",
		"卖发票","卖银行卡","卖自考","漫步丝","忙爱国","猫眼工具","毛一鲜","媒体封锁","每周一死","美艳少妇","妹按摩","妹上门","门按摩","门保健","門服務","氓培训",
		"蒙汗药","迷幻型","迷幻药","迷幻藥","迷昏口","迷昏药","迷昏藥","迷魂香","迷魂药","迷魂藥","迷奸药","迷情水","迷情药","迷藥","谜奸药","蜜穴","灭绝罪","民储害",
		"民九亿商","民抗议","明慧网","铭记印尼","摩小姐","母乳家","木齐针","幕没有不","幕前戲","内射","南充针","嫩穴","嫩阴","泥马之歌","你的西域","拟涛哥","娘两腿之间",
		"妞上门","浓精","怒的志愿","女被人家搞","女激情","女技师","女人和狗","女任职名","女上门","女優","鸥之歌","拍肩神药","拍肩型","牌分析","牌技网","炮的小蜜","陪考枪",
		"配有消","喷尿","嫖俄罗","嫖鸡","平惨案","平叫到床","仆不怕饮","普通嘌","期货配","奇迹的黄","奇淫散","骑单车出","气狗","气枪","汽狗","汽枪","氣槍","铅弹","钱三字经",
		"枪出售","枪的参","枪的分","枪的结","枪的制","枪货到","枪决女犯","枪决现场","枪模","枪手队","枪手网","枪销售","枪械制","枪子弹","强权政府","强硬发言","抢其火炬",
		"切听器","窃听器","禽流感了","勤捞致","氢弹手","清除负面","清純壆","情聊天室","情妹妹","情视频","情自拍","氰化钾","氰化钠","请集会","请示威","请愿","琼花问","区的雷人",
		"娶韩国","全真证","群奸暴","群起抗暴","群体性事","绕过封锁","惹的国","人权律","人体艺","人游行","人在云上","人真钱","认牌绝","任于斯国","柔胸粉","肉洞","肉棍","如厕死",
		"乳交","软弱的国","赛后骚","三挫","三级片","三秒倒","三网友","三唑","骚妇","骚浪","骚穴","骚嘴","扫了爷爷","色电影","色妹妹","色视频","色小说","杀指南","山涉黑",
		"煽动不明","煽动群众","上门激","烧公安局","烧瓶的","韶关斗","韶关玩","韶关旭","射网枪","涉嫌抄袭","深喉冰","神七假","神韵艺术","生被砍","生踩踏","生肖中特","圣战不息",
		"盛行在舞","尸博","失身水","失意药","狮子旗","十八等","十大谎","十大禁","十个预言","十类人不","十七大幕","实毕业证","实体娃","实学历文","士康事件","式粉推","视解密",
		"是躲猫","手变牌","手答案","手狗","手机跟","手机监","手机窃","手机追","手拉鸡","手木仓","手槍","守所死法","兽交","售步枪","售纯度","售单管","售弹簧刀","售防身","售狗子",
		"售虎头","售火药","售假币","售健卫","售军用","售猎枪","售氯胺","售麻醉","售冒名","售枪支","售热武","售三棱","售手枪","售五四","售信用","售一元硬","售子弹","售左轮",
		"书办理","熟妇","术牌具","双管立","双管平","水阎王","丝护士","丝情侣","丝袜保","丝袜恋","丝袜美","丝袜妹","丝袜网","丝足按","司长期有","司法黑","私房写真","死法分布",
		"死要见毛","四博会","四大扯个","四小码","苏家屯集","诉讼集团","素女心","速代办","速取证","酸羟亚胺","蹋纳税","太王四神","泰兴幼","泰兴镇中","泰州幼","贪官也辛",
		"探测狗","涛共产","涛一样胡","特工资","特码","特上门","体透视镜","替考","替人体","天朝特","天鹅之旅","天推广歌","田罢工","田田桑","田停工","庭保养","庭审直播",
		"通钢总经","偷電器","偷肃贪","偷听器","偷偷贪","头双管","透视功能","透视镜","透视扑","透视器","透视眼镜","透视药","透视仪","秃鹰汽","突破封锁","突破网路","推油按",
		"脱衣艳","瓦斯手","袜按摩","外透视镜","外围赌球","湾版假","万能钥匙","万人骚动","王立军","王益案","网民案","网民获刑","网民诬","微型摄像","围攻警","围攻上海","维汉员",
		"维权基","维权人","维权谈","委坐船","谓的和谐","温家堡","温切斯特","温影帝","溫家寶","瘟加饱","瘟假饱","文凭证","文强","纹了毛","闻被控制","闻封锁","瓮安","我的西域",
		"台独","乌蝇水","无耻语录","无码专","五套功","五月天","午夜电","午夜极","武警暴","武警殴","武警已增","务员答案","务员考试","雾型迷","西藏限","西服进去","希脏","习进平",
		"习晋平","席复活","席临终前","席指着护","洗澡死","喜贪赃","先烈纷纷","现大地震","现金投注","线透视镜","限制言","陷害案","陷害罪","相自首","香港论坛","香港马会","香港一类",
		"香港总彩","硝化甘","小穴","校骚乱","协晃悠","写两会","泄漏的内","新建户","新疆叛","新疆限","新金瓶","新唐人","信访专班","信接收器","兴中心幼","星上门","行长王益",
		"形透视镜","型手枪","姓忽悠","幸运码","性爱日","性福情","性感少","性推广歌","胸主席","徐玉元","学骚乱","学位證","學生妹","丫与王益","烟感器","严晓玲","言被劳教",
		"言论罪","盐酸曲","颜射","恙虫病","姚明进去","要人权","要射精了","要射了","要泄了","夜激情","液体炸","一小撮别","遗情书","蚁力神","益关注组","益受贿","阴间来电",
		"陰唇","陰道","陰戶","淫魔舞","淫情女","淫肉","淫騷妹","淫兽","淫兽学","淫水","淫穴","隐形耳","隐形喷剂","应子弹","婴儿命","咏妓","用手枪","幽谷三","游精佑","有奶不一",
		"右转是政","幼齿类","娱乐透视","愚民同","愚民政","与狗性","玉蒲团","育部女官","冤民大","鸳鸯洗","园惨案","园发生砍","园砍杀","园凶杀","园血案","原一九五七","原装弹",
		"袁腾飞","晕倒型","韵徐娘","遭便衣","遭到警","遭警察","遭武警","择油录","曾道人","炸弹教","炸弹遥控","炸广州","炸立交","炸药的制","炸药配","炸药制","张春桥","找枪手",
		"找援交","找政法委副","赵紫阳","针刺案","针刺伤","针刺事","针刺死","侦探设备","真钱斗地","真钱投注","真善忍","真实文凭","真实资格","震惊一个民","震其国土","证到付款",
		"证件办","证件集团","证生成器","证书办","证一次性","政府操","政论区","證件","植物冰","殖器护","指纹考勤","指纹膜","指纹套","至国家高","志不愿跟","制服诱","制手枪",
		"制证定金","制作证件","中的班禅","中共黑","中国不强","种公务员","种学历证","众像羔","州惨案","州大批贪","州三箭","宙最高法","昼将近","主席忏","住英国房","助考","助考网",
		"专业办理","专业代","专业代写","专业助","转是政府","赚钱资料","装弹甲","装枪套","装消音","着护士的胸","着涛哥","姿不对死","资格證","资料泄","梓健特药","字牌汽","自己找枪",
		"自慰用","自由圣","自由亚","总会美女","足球玩法","最牛公安","醉钢枪","醉迷药","醉乙醚","尊爵粉","左转是政","作弊器","作各种证","作硝化甘","唑仑","做爱小","做原子弹",
		"江泽民","藏独","做证件","习近平","操","K粉"
	};
	
	public int nickMaxLength = 8;
	
	public static bool sound
	{
		get
		{
			// Defaults to on when nothing is stored. Any stored value above zero counts as on.
			return PlayerPrefs.HasKey(SOUND_KEY)? PlayerPrefs.GetInt(SOUND_KEY) > 0: true;
		}
		set
		{
			PlayerPrefs.SetInt(SOUND_KEY, value? 1: 0);
		}
	}
	
	void Start()
	{
		nickLabel.text = Player.nickname;
		if (!PlayerPrefs.HasKey(Common.TAG_FIRST_EDIT_NICKNAME))
		{
			// The guide is optional; if the child is not found, nothing is shown and the rest of
			// Start still runs.
			Transform guide = this.transform.Find("SkyTonightGuiNickName");
			if (guide != null)
			{
				guide.gameObject.SetActive(true);
				Transform guideText = guide.transform.FindChild("leftArrow/GuideText");
				if (guideText != null)
				{
					TextMesh text = guideText.gameObject.GetComponent<TextMesh>();
					if (text != null)
					{
						      // Start runs once per component instance, so the guide font grows by
						      // 20 only once per instance.
						      text.fontSize = text.fontSize + 20;
					}
				}
			}	
		}
		nickButton.onClicked += OnNickButtonClicked;
		resetButton.onClicked += OnResetButtonClicked;
		rateMeButton.onClicked += OnRateMeButtonClicked;
		soundButtonView = (UISoundButtonView)soundButton.view;
		
		// On this Android pay type, the billing component's music setting overrides the stored
		// flag. Sound is set to the opposite value, and then OnSoundButtonClicked flips it back.
		// For example, isMusicOn true gives sound false, then the handler sets it to true and
		// updates the view and Game.sound as well.
		if (Application.platform == RuntimePlatform.Android && Common.ANDROID_PAY_TYPE == Common.ANDROID_PAY_TYPE_H_GAME)
		{
			GameObject dynamic_go = GameObject.Find(Common.DYNAIMC_GAMEOBJECT_NAME);
			CmBillingLogic dynamic_go_logic = dynamic_go.GetComponent<CmBillingLogic>();
			
            bool isMusicOn = dynamic_go_logic.IsMusicEnabled();
            if (isMusicOn)
            {
                Debug.Log("sound On");
            }
            else
            {
                Debug.Log("sound Off");
            }
			sound = !isMusicOn;
			OnSoundButtonClicked(null);
		
		}
		
		// Shows the final stored state on the button; on the Android branch this repeats what the
		// handler already set.
		soundButtonView.SetState(sound);
		// The handler is attached only after the state is settled, so the direct call above is not
		// handled twice.
		soundButton.onClicked += OnSoundButtonClicked;
	}
	
	void OnRateMeButtonClicked(UIButton button)
	{
		rateMe.Rate();
	}
	
	/// <summary>
	/// Flips the stored flag, then pushes the same value to the button view and Game.sound so all
	/// three agree. The button argument is unused, which is why Start can pass null.
	/// </summary>
	void OnSoundButtonClicked(UIButton button)
	{
		bool value = !sound;
		sound = value;
		soundButtonView.SetState(value);
		Game.sound = value;
	}
	
	void OnResetButtonClicked(UIButton button)
	{
		ConfirmDialog dialog = ConfirmDialog.Show("Do you really want reset profile data?", string.Empty, string.Empty);
		if (dialog != null)
		{
			// Show keeps the button labels that an earlier caller swapped, so they are set back here.
			// No handler is attached if Show returns null, so reset is never applied without a
			// confirmation.
			dialog.confirmButtonTip.text = "确定";
			dialog.cancelButtonTip.text = "取消";
			dialog.onClosed += OnDialogClosed;
		}
	}
	
	void OnDialogClosed(ConfirmDialog dialog, bool confirmed)
	{
		// Unsubscribing before acting keeps a later close of the same dialog object from running
		// the reset a second time.
		dialog.onClosed -= OnDialogClosed;
		if (confirmed)
		{
			// Each data holder is optional; a missing one is skipped while the rest of the reset
			// still runs.
			AchievementsController achievementsController = AchievementsController.Find();
			if (achievementsController != null)
			{
				achievementsController.ResetAchievements();
			}
			
			CampaignData campaignData = CampaignData.Find();
			
			if (campaignData != null)
			{
				campaignData.ResetData();
			}
			// Plane states are cleared and the selection goes back to type 0 before the level
			// restarts.
			AirplaneData.ClearPlanesState();
			Player.planeType = 0;
			Game.RestartLevel();
		}
	}
	
	void OnNickButtonClicked(UIButton button)
	{
		
		// Pressing the button with no open keyboard starts a new session, so the next rejected
		// name can show the dialog again. Pressing it while a keyboard is still active keeps the
		// flag as it is.
		if (null == keyboard || false == keyboard.active)
		{
			openfalg = false;
		}
		
	
		// Opens with the current nickname as its initial text, and Update starts checking it on
		// the next frame.
		keyboard = TouchScreenKeyboard.Open(Player.nickname);
		// The first press hides the guide and stores the flag, so Start no longer shows the guide
		// on later visits.
		if (!PlayerPrefs.HasKey(Common.TAG_FIRST_EDIT_NICKNAME))
		{
			Transform guide = this.transform.Find("SkyTonightGuiNickName");
			if (guide != null)
			{
				guide.gameObject.SetActive(false);
			}	
			PlayerPrefs.SetInt(Common.TAG_FIRST_EDIT_NICKNAME, Common.TAG_FIRST_CHOOSE_VALUE);
		}
	}
	
	void Update()
	{
		// Runs only while the keyboard is open, so the nickname follows each keystroke as it is
		// typed.
		if (null != keyboard && true == keyboard.active)
		{
			string nickname = keyboard.text;
			bool nickflag = true;
			char[] nickChar = nickname.ToCharArray();
			//check nickname is ok
			foreach (string blockedWord in blockedWords)
			{
				// Every start position in the nickname is tried. CompareOrdinal compares at most
				// length characters, and when fewer remain it returns nonzero, so a word longer
				// than the rest of the text never matches. For example, "xAV" against "AV" matches
				// at i=1.
				int length = blockedWord.Length;
				int count = 0;
				for (int i = 0; i < nickChar.Length; i++)
				{
					if (string.CompareOrdinal(nickname, i, blockedWord, 0, length) == 0)
					{
						Debug.Log("charArray====charArray-------" + " :" + nickChar[i]);
						count++;
					}
				}
				// A single hit rejects the name, but the loop still scans the remaining words.
				if (count > 0)
				{
					nickflag = false;
				}
			}
			
			if (nickflag)
			{
				// Empty text falls back to the default name instead of clearing the nickname.
				string name = nickname.Length > 0 ? nickname : "玩家";
				Player.nickname = name;
				nickLabel.text = name;
			}
			else if (!openfalg)
			{
				Player.nickname = "玩家";
				nickLabel.text = "玩家";
				openfalg = true;
				//popdialog
				ConfirmDialog dialog = ConfirmDialog.Show("存在敏感字符，请重新输入", string.Empty, string.Empty);
				if (dialog != null)
				{
					// The labels are set here on every show, so whatever an earlier caller left on
					// the dialog is overwritten.
					dialog.confirmButtonTip.text = "取消";
					dialog.cancelButtonTip.text = "确定";
				}
				
			}
			
		}
	}
}
