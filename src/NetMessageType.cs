/*
 * Holds the game's numeric message ids as compile-time short constants, grouped into regions by
 * feature, with each region taking its own block of numbers, such as 10000–10011 for the first
 * region and 30000–30011 for club gifts. Within a region a CG_ id is usually followed by a GC_ id
 * one higher, so in most cases a request and its reply sit next to each other. GC_ ids with no CG_
 * partner are the ones the comments describe as server pushes or updates. The file order of
 * regions does not follow their values, so neighbours in the file are not always neighbours in
 * number. No state lives here; the values can only be read.
 */
using UnityEngine;

/// <summary>
/// As const fields, the values are copied into each using site at compile time, so a changed number
/// reaches callers only when they are rebuilt. The short type caps values at 32767; the highest
/// shown, 30011, leaves 2756 values above it. C# accepts two constants with the same value, so a
/// new id must be checked against every region by hand, not only its own.
/// </summary>
public class NetMessageType   //消息ID集合
{
    #region 短消息集合  //活动相关
    /// <summary>
    /// Each request here is odd and its reply is the next value: 10001 pairs with 10002, 10005 with
    /// 10006 and 10007 with 10008.
    /// </summary>
    public const short CG_Show_ActivityDetail = 10001;          //打开活动详情
    public const short CG_Show_LimitRecruitDetail = 10007;      //打开限时招募详情
    public const short CG_Get_ActivityReward = 10005;           //领取活动奖励
    public const short CG_Activity_Pvp = 10011;                 //天梯挑战请求
    /// <summary>
    /// 10000 is the base of the block and stands alone as a GC_ id, as do 10003 and 10004; 10009
    /// and 10010 follow the recruit pair 10007/10008.
    /// </summary>
    public const short GC_Show_Activity = 10000;                //打开活动列表返回
    public const short GC_Show_ActivityDetail = 10002;          //打开指定活动详情
    public const short GC_Show_ExchangeDetail = 10003;          //打开兑换详情
    public const short GC_Show_GodGamblingDetail = 10004;       //打开神将赌约
    public const short GC_Show_LimitRecruitDetail = 10008;      //打开限时招募详情
    public const short GC_Update_LimitRecruitRank = 10009;      //发送限时招募排行榜
    public const short GC_Update_LimitRecruitGetScore = 10010;  //领取限时招募积分奖励
    public const short GC_Get_ActivityReward = 10006;           //领取活动奖励
    #endregion

    #region 短消息集合  //竞技场相关
    /// <summary>
    /// Arena ids run from 10100 to 10110 with even requests and odd replies: 10100→10101,
    /// 10102→10103, 10104→10105. The requests 10106 and 10107 come two in a row, so the reply to
    /// 10107 lands at 10108, and the parity flips from there: 10109 is a request and 10110 comes
    /// after it.
    /// </summary>
    public const short CG_Show_Arena = 10100;                   //打开竞技场
    public const short CG_Show_RoleHero = 10102;                //打开玩家英雄
    public const short CG_Select_RoleHero = 10104;              //选择玩家单个英雄
    public const short CG_Show_Arena_Embattle = 10106;          //打开竞技场编队
    public const short CG_Arena_Embattle_Hero = 10107;          //竞技场编队英雄
    public const short CG_Challenge_Arena = 10109;              //挑战

    public const short GC_Show_Arena = 10101;                   //竞技场返回信息
    public const short GC_Show_RoleHero = 10103;                //玩家全部英雄信息
    public const short GC_Select_RoleHero = 10105;              //选择玩家单个英雄返回
    public const short GC_Arena_Embattle_Hero = 10108;          //更新玩家编队英雄属性（用于第一次进入）
    public const short GC_Arena_History = 10110;                //挑战记录
    #endregion

    #region 短消息集合  //背包相关
    /// <summary>
    /// The list request 10200 is followed by two replies, the equipment list at 10201 and the item
    /// list at 10202. Sort 10203 and sell 10204 are adjacent requests. The two refresh ids 10205
    /// and 10206 come after them, and the use request 10207 comes before the plain pair compose
    /// 10208→10209.
    /// </summary>
    public const short CG_Show_BagInfo_List = 10200;            //查询背包物品列表
    public const short CG_Sort_BagInfo = 10203;                 //物品排序
    public const short CG_BatchSell_BagInfo = 10204;            //出售
    public const short CG_UseItem_BagInfo = 10207;              //使用礼包
    public const short CG_Compose_BagInfo = 10208;              //合成物品

    public const short GC_Show_EquipBagInfo_List = 10201;       //装备背包物品列表
    public const short GC_Show_ItemBagInfo_List = 10202;        //道具背包物品列表
    public const short GC_UpDate_EquipBagInfo_List = 10205;     //刷新装备信息
    public const short GC_UpDate_ItemBagInfo_List = 10206;      //刷新道具信息
    public const short GC_Compose_BagInfo = 10209;              //合成物品返回
    #endregion

    #region 短消息集合  //BOOS相关
    /// <summary>
    /// Boss ids run from 10300 to 10308: 10300→10301, 10302→10303, 10304→10305 and 10307→10308. The
    /// reward id 10306 falls between the battle pair and the buy pair and has no request of its
    /// own.
    /// </summary>
    public const short CG_Get_BossList = 10300;             //请求boss列表
    public const short CG_Get_BossRanking = 10302;          //请求BOSS排行
    public const short CG_Boss_battle = 10304;              //BOss战斗
    public const short CG_Buy_BattleCount = 10307;          //购买BOSS挑战次数

    public const short GC_Get_BossList = 10301;             //返回boss列表
    public const short GC_Get_BossRanking = 10303;          //返回BOSS排行
    public const short GC_Boss_battle = 10305;              //返回BOSS战斗结果
    public const short GC_Boss_battle_reward = 10306;       //BOSS领奖
    public const short GC_Buy_BattleCount = 10308;          //购买BOSS挑战次数返回
    #endregion

    #region 短消息集合 //系统公告
    /// <summary>
    /// In this region the GC_ ids come first: 10400 and 10401 lie below the request 10402, whose
    /// reply is 10403.
    /// </summary>
    public const short CG_Get_SystemBroadcastList = 10402;	//请求系统公告

    public const short GC_Get_BroadcastList = 10400;	    //返回公告板内容
    public const short GC_Get_Broadcast = 10401;	        //返回短消息
    public const short GC_Get_SystemBroadcastList = 10403;	//返回系统公告
    #endregion

    #region 短消息集合 //激活码兑换
    /// <summary>
    /// The smallest paired region: one request at 10500 and its reply at 10501.
    /// </summary>
    public const short CG_Draw_Cdk = 10500;                 //请求倭兑换

    public const short GC_Draw_Cdk = 10501;                 //返回礼包物品
    #endregion

    #region 短消息集合 //充值
    /// <summary>
    /// Charge ids run from 10600 to 10611. The pairs are 10600→10601 and 10602→10603, then 10604
    /// and 10605 stand alone as GC_ ids, then 10606→10607 and 10608→10609. The panel ids 10610 and
    /// 10611 are two adjacent CG_ ids at the top of the range.
    /// </summary>
    public const short CG_Charge_Info = 10600;              //点击导航,请求充值基本数据
    public const short CG_Charge_First_Draw = 10602;        //请求领取首冲奖励
    public const short CG_Check_Charge_Status = 10606;      //检测玩家最新充值状态
    public const short CG_Charge_Direct = 10608;            //直接向SKD请求
    public const short CG_Open_First_Charge = 10610;        //玩家打开首冲界面
    public const short CG_Open_Charge = 10611;              //玩家打开充值界面

    public const short GC_Charge_Info = 10601;              //返回充值基本数据
    public const short GC_Charge_First = 10603;             //下发是否首次
    public const short GC_Charge_First_Double = 10604;      //下发翻倍时间
    public const short GC_Update_Charge_First_Double = 10605;//更新充值翻倍信息
    public const short GC_Check_Charge_Status = 10607;      //返回玩家充值状态
    public const short GC_Charge_Direct = 10609;            //服务器账号登陆成功,向SDK请求获得订单号
    #endregion

    #region 短消息集合  //大闯关
    /// <summary>
    /// Climb ids run from 10700 to 10719. The info request 10700 is followed by three GC_ ids,
    /// 10701 to 10703. From 10704 on, every request is even and its reply is the next odd value,
    /// for example reset 10710→10711 and reward 10718→10719.
    /// </summary>
    public const short CG_Get_ClimbInfo = 10700;        //请求大闯关信息
    public const short CG_Get_ClimbRanking = 10704;     //获取大闯关排行榜
    public const short CG_Buy_Precious = 10706;         //购买天命玉+
    public const short CG_Sweep_Steps = 10708;          //首次通关的自动全扫荡功能，2.1
    public const short CG_Reset_Climb = 10710;          //重置大闯关进度
    public const short CG_Select_Att = 10712;           //请求大闯关属性加成
    public const short CG_Dekaron_HiddenPass = 10714;   //破天关
    public const short CG_Dekaron_Pass = 10716;         //逆天关
    public const short CG_Pass_Reward = 10718;          //天界，逆天领奖

    public const short GC_Climb_StepsInfo = 10701;      //返回大闯关关卡信息
    public const short GC_Climb_ExpandInfo = 10702;     //返回大闯关其它信息
    public const short GC_Climb_Info = 10703;           //返回大闯关信息
    public const short GC_Get_ClimbRanking = 10705;     //返回大闯关排行榜
    public const short GC_Buy_Precious = 10707;         //购买天命玉
    public const short GC_Sweep_Steps = 10709;          //扫荡返回
    public const short GC_Reset_Climb = 10711;          //返回重置进度
    public const short GC_Select_Att = 10713;           //返回大闯关属性加成
    public const short GC_Dekaron_HiddenPass = 10715;   //返回破天关
    public const short GC_Dekaron_Pass = 10717;         //返回逆天关
    public const short GC_Pass_Reward = 10719;          //天界，逆天领奖
    #endregion

    #region 短消息集合   //公会
    /// <summary>
    /// Club ids start a new band at 20000. Every CG_ id in this region is even, and its reply is
    /// the next odd value, for example 20008→20009 and 20060→20061. The one break is after
    /// 20000→20001, where 20002 to 20007 are GC_ ids with no request of their own.
    /// </summary>
    public const short CG_Enter_Club = 20000;               //进入公会
    public const short CG_Out_Club = 20008;                 //退出公会
    public const short CG_Get_Club_List = 20010;            //请求获取公会列表
    public const short CG_Show_Club_Info = 20012;           //请求显示公会界面
    public const short CG_Join_Club = 20014;                  //请求加入某公会
    public const short CG_ReFresh_Club_Name = 20016;        //刷新公会名称
    public const short CG_Create_Club = 20018;              //请求创建公会
    public const short CG_Search_Club = 20020;              //搜索公会
    public const short CG_Get_Club_Member_Info = 20022;     //获取公会成员信息
    public const short CG_Get_Apply_Info = 20024;           //申请信息
    public const short CG_Modify_Club_Name = 20026;         //修改公会名称
    public const short CG_Modify_Club_Notice = 20028;       //修改公会通知（广告牌）
    public const short CG_Modify_Club_Affiche = 20030;      //修改公会公告（公告栏）
    public const short CG_Modify_Club_Apply = 20032;        //修改公会申请设置
    public const short CG_Get_Contribute_State = 20034;     //获取贡献积分领取状态
    public const short CG_Get_Score_Reward = 20036;         //领取积分领取
    public const short CG_Contribution = 20038;             //公会捐建
    /// <summary>
    /// This quit request (20040) and CG_Out_Club (20008) are separate ids with separate replies,
    /// 20041 and 20009, so a reply to one is never sent under the other's number.
    /// </summary>
    public const short CG_Quit_Club = 20040;                //退出公会
    public const short CG_Evict_Club = 20042;               //踢出公会
    public const short CG_Abdicate_Club = 20044;            //辞去职务
    public const short CG_Replace_Lead = 20046;             //罢免职务
    public const short CG_Accept_Apply = 20048;             //接受入会申请
    public const short CG_Reject_Apply = 20050;             //拒绝入会申请
    public const short CG_Show_Club_Rank = 20052;           //显示公会排行
    public const short CG_Get_Club_Id = 20054;              //获取公会ID
    public const short CG_Appoint_ViceLead = 20056;         //任命副会长
    public const short CG_Cancle_ViceLead = 20058;          //取消副会长
    public const short CG_Dissolve_Club = 20060;            //解散公会

    /// <summary>
    /// Replies sit one above their request, so reading this list against the CG_ list above shows
    /// the pairing: 20012's reply is 20013, and 20048's reply is 20049.
    /// </summary>
    public const short GC_Enter_Club = 20001;               //返回进入公会请求状态
    public const short GC_Load_Club_Info = 20002;           //返回公会信息
    public const short GC_Load_Club_Log_Info = 20003;       //返回公会记录信息
    public const short GC_Update_Club_Info = 20004;         //更新公会信息
    public const short GC_Update_Club_Notice_Info = 20005;      //更新公会广告牌消息
    public const short GC_Update_My_Club_Info = 20006;          //更新玩家公会内的记录信息
    public const short GC_Update_Club_Log_Info = 20007;         //更新玩家公会记录信息
    public const short GC_Out_Club = 20009;                     //返回退出公会请求状态
    public const short GC_Club_List_Info = 20011;               //返回公会列表信息
    public const short GC_Show_Club_Info = 20013;               //返回公会界面
    public const short GC_Join_Club = 20015;                    //返回加入公会请求状态
    public const short GC_ReFresh_Club_Name = 20017;            //返回刷新公会名称
    public const short GC_Create_Club = 20019;                  //返回创建公会状态
    public const short GC_Search_Club = 20021;                  //搜索公会
    public const short GC_Get_Club_Member_Info = 20023;         //获取公会成员信息
    public const short GC_Get_Apply_Info = 20025;               //返回申请信息
    public const short GC_Modify_Club_Name = 20027;             //返回修改公会名称
    public const short GC_Modify_Club_Notice = 20029;           //返回修改公会通知（广告牌）
    public const short GC_Modify_Club_Affiche = 20031;          //返回修改公会公告（公告栏）
    public const short GC_Modify_Club_Apply = 20033;            //返回修改公会申请设置
    public const short GC_Get_Contribute_State = 20035;         //返回贡献积分领取状态
    public const short GC_Get_Score_Reward = 20037;             //返回积分领取
    public const short GC_Contribution = 20039;                 //返回公会捐建
    public const short GC_Quit_Club = 20041;                    //返回退出公会
    public const short GC_Evict_Club = 20043;                   //返回踢出公会
    public const short GC_Abdicate_Club = 20045;                //返回辞去职务
    public const short GC_Replace_Lead = 20047;                 //返回罢免职务
    public const short GC_Accept_Apply = 20049;                 //返回接受入会申请
    public const short GC_Reject_Apply = 20051;                 //返回拒绝入会申请
    public const short GC_Show_Club_Rank = 20053;               //返回公会排行
    public const short GC_Get_Club_Id = 20055;                  //返回公会ID
    public const short GC_Appoint_ViceLead = 20057;             //返回任命副会长
    public const short GC_Cancle_ViceLead = 20059;              //返回取消副会长
    public const short GC_Dissolve_Club = 20061;                //返回解散公会
    #endregion

    #region 短消息集合 公会战
    /// <summary>
    /// Club battle ids run from 21000 to 21031, and here the file order differs from the value
    /// order. CG_Club_Get_Help_Hero at 21030 is declared between 21012 and 21015, so reading the
    /// list from top to bottom does not show which values are taken. The help request 21012 is
    /// answered at 21014. The two power requests 21015 and 21016 are answered at 21018 and 21019.
    /// </summary>
    public const short CG_Club_Enter_Battle = 21000;             //进入公会战
    public const short CG_Club_BuyChallenge_Info = 21003;        //请求购买挑战信息
    public const short CG_Club_Level_Info = 21005;               //请求PVP等级布阵信息
    public const short CG_Club_Battle_Inspire = 21007;           //请求公会战鼓舞
    public const short CG_Club_Battle_Show_Inspire = 21009;      //请求公会战鼓舞列表
    public const short CG_Club_Help_Hero = 21012;                //请求英雄援助
    public const short CG_Club_Get_Help_Hero = 21030;            //请求获取援助英雄列表
    public const short CG_Club_Help_Hero_Up = 21015;             //请求援助英雄加战力
    public const short CG_Club_Help_Hero_Down = 21016;           //请求援助英雄减战力
    public const short CG_Club_Battle_Show_Help_Hero = 21017;    //请求获取援助英雄列表
    public const short CG_Club_Battle_Status = 21020;            //请求公会战赛事信息
    public const short CG_Club_Battle_Rank = 21022;              //查看公会战排行榜
    public const short CG_Club_Battle_Pve_HeroIn = 21024;        //请求公会战指数信息
    public const short CG_Club_Battle_Pvp_HeroIn = 21025;        //请求查看战报英雄指数
    public const short CG_Club_Battle_Challenge = 21027;         //请求挑战

    /// <summary>
    /// Two GC_ ids, 21001 and 21002, follow the enter request 21000. After the inspire-list request
    /// 21009, the ids 21010 and 21011 stand as GC_ ids, and the next request is 21012.
    /// </summary>
    public const short GC_Club_Enter_Battle = 21001;             //推送进入公会战信息//添加牧马人信息
    public const short GC_Club_Pvp_Rank = 21002;                 //推送该等级玩家Pvp排名
    public const short GC_Club_BuyChallenge_Info = 21004;        //推送购买挑战信息
    public const short GC_Club_Level_Info = 21006;               //请求PVP等级布阵信息
    public const short GC_Club_Battle_Inspire = 21008;           //推送公会战鼓舞结果
    public const short GC_Club_Battle_InspireList = 21010;       //推送公会鼓舞信息
    public const short GC_Club_HeroHelpList_Show = 21011;        //推送援助英雄及信息
    public const short GC_Club_Help_Hero = 21014;                //发送请求援助英雄结果
    public const short GC_Club_Help_Hero_Update = 21018;         //推送援助英雄加战力结果
    public const short GC_Club_Help_Hero_Delete = 21019;         //推送援助英雄减战力结果
    public const short GC_Club_Battle_Status = 21021;            //推送公会战赛事信息
    public const short GC_Club_Battle_Rank = 21023;              //推送公会战排行榜
    /// <summary>
    /// 21026 follows the two index requests 21024 and 21025, and 21028 follows the challenge
    /// request 21027. 21031 is the value right after 21030, which is declared up in the request
    /// list.
    /// </summary>
    public const short GC_Club_Battle_HeroIn = 21026;            //推送PVE英雄指数信息
    public const short GC_Club_Battle_Challenge = 21028;         //推送挑战结果
    public const short GC_Club_Battle_FirstKill = 21031;         //推送公会战挑战详情
    #endregion

    #region 短消息集合 摇奖
    /// <summary>
    /// Dice ids continue straight on from the club battle band. Requests are even and replies are
    /// the next odd value, from 21032→21033 up to 21042→21043. 21044 is a single GC_ id above the
    /// last pair, yet it is declared before 21035.
    /// </summary>
    public const short CG_Club_Enter_Dice = 21032;              //请求进入摇奖
    public const short CG_Club_Start_Dice = 21034;              //请求摇奖开始
    public const short CG_Club_Change_Dice = 21036;             //请求刷新摇奖
    public const short CG_Club_Accounts_Dice = 21038;           //请求结束摇奖
    public const short CG_Club_Dice_Rank = 21040;               //请求摇奖排行
    public const short CG_Club_Show_Image = 21042;              //请求显示图片
    public const short GC_Club_Enter_Dice = 21033;              //推送初始化摇奖数据
    public const short GC_Club_Dice_Best = 21044;               //返回最高分数
    public const short GC_Club_Start_Dice = 21035;              //推送计算摇奖结果
    public const short GC_Club_Change_Dice = 21037;             //推送刷新摇奖
    public const short GC_Club_Accounts_Dice = 21039;           //推送结束摇奖
    public const short GC_Club_Dice_Rank = 21041;               //推送结束摇奖排行
    public const short GC_Club_Show_Image = 21043;              //推送显示图片
    #endregion

    #region 短消息集合 公会赠送
    /// <summary>
    /// Gift ids use the 30000 band, the highest in this class. 30000 to 30003 are GC_ ids with no
    /// request. From there the requests are even, 30004 to 30010, and each reply is the next odd
    /// value.
    /// </summary>
    public const short CG_SendClubGift = 30004;               //赠送玩家礼物
    public const short CG_GetClubGift = 30006;                //获取亲密奖励
    public const short CG_Show_RoleSendGiftRank = 30008;      //打开赠送排行榜
    public const short CG_Show_GiftRewardInfo = 30010;        //请求打开奖励菜单

    public const short GC_Load_Club_Gift_Info = 30000;        //推送获得公会赠送信息
    public const short GC_Update_GetClubGift = 30001;         //推送更新领取剩余
    public const short GC_Update_MyGetClubGift = 30002;       //推送更新玩家领取信息
    public const short GC_Update_ClubGiftInfo = 30003;        //推送更新礼物信息
    public const short GC_SendClubGift = 30005;               //推送赠送玩家礼物结果
    public const short GC_GetClubGift = 30007;                //推送获取亲密奖励结果
    public const short GC_Show_RoleSendGiftRank = 30009;      //打开赠送排行榜结果
    public const short GC_Show_GiftRewardInfo = 30011;        //推送奖励内容
    #endregion

    #region 短消息集合 //邮箱
    /// <summary>
    /// Email ids sit at 10900 even though they are declared after the 30000 band. 10900→10901, then
    /// 10902 stands alone as an update id, then 10903→10904, 10905→10906 and 10907→10908.
    /// </summary>
    public const short CG_Get_EmailList = 10900;            //获取邮件列表
    public const short CG_Read_Email = 10903;               //读取邮件
    public const short CG_Receive_Annex = 10905;            //领取邮件内容
    public const short CG_Delete_Email = 10907;             //删除邮件

    public const short GC_Get_Email_List = 10901;           //返回邮件列表
    public const short GC_UpDate_Email_List = 10902;        //更新邮件列表
    public const short GC_Read_Email = 10904;               //返回已经读取的邮件
    public const short GC_Receive_Annex = 10906;            //返回领取邮件内容结果
    public const short GC_Delete_Email = 10908;             //返回删除邮件结果
    #endregion

    #region 短消息集合 //英雄装备
    /// <summary>
    /// Equip ids run from 11000 to 11016. Requests are even and replies odd up to 11008→11009. The
    /// single GC_ id 11010 then shifts the pattern, so the later requests are odd: 11011→11012,
    /// 11013→11014, 11015→11016.
    /// </summary>
    public const short CG_Dress_Equip = 11000;                  //装备穿戴
    public const short CG_Unsnatch_Equip = 11002;               //装备拆卸
    public const short CG_QuickDress_Equip = 11004;             //装备快穿
    public const short CG_Streng_Equip = 11006;                 //装备强化
    public const short CG_QuickStreng_Equip = 11008;            //装备快速强化
    public const short CG_Succinct_Equip = 11011;               //装备洗练属性
    public const short CG_SuccinctConfirm_Equip = 11013;        //刷新成功-确认
    public const short CG_SuccinctPromotion_Equip = 11015;      //装备洗练属性-鼓舞

    public const short GC_Dress_Equip = 11001;                  //装备穿戴结果
    public const short GC_Unsnatch_Equip = 11003;               //装备拆换结果
    public const short GC_QuickDress_Equip = 11005;             //装备快穿
    public const short GC_Streng_Equip = 11007;                 //装备强化
    public const short GC_QuickStreng_Equip = 11009;            //装备快速强化
    public const short GC_Equip_SuccinctInfo = 11010;           //装备洗练初始化
    public const short GC_Succinct_Equip = 11012;               //装备洗练属性
    public const short GC_SuccinctConfirm_Equip = 11014;        //刷新成功-确认
    public const short GC_SuccinctPromotion_Equip = 11016;      //装备洗练属性-鼓舞
    #endregion

    #region 短消息集合 //英雄际遇
    /// <summary>
    /// A region with one GC_ id, 11100, and no request.
    /// </summary>
    public const short GC_Update_HeroFate_Info = 11100;         //服务器推送英雄装备信息
    #endregion

    #region 短消息集合 //元神符咒
    /// <summary>
    /// Flag ids run from 11204 to 11215. Most replies are the request plus one: 11204→11205,
    /// 11206→11207, 11213→11214. The pet list request 11215 and the GC_ id of the same name, 11208,
    /// are not adjacent. 11210 to 11212 are GC_ ids with no request.
    /// </summary>
    public const short CG_Install_Flag = 11204;                 //服务器开始安装 卸载符咒
    public const short CG_Compose_Flag = 11206;                 //请求一键/单个合成符咒信息
    public const short CG_Compose_All_Flag = 11213;             //请求所有可合成符咒
    public const short CG_Get_PetList = 11215;                  //请求获取
    public const short GC_Install_Flag = 11205;                 //服务器返回安装 卸载符咒结果
    public const short GC_Compose_Flag = 11207;                 //返回一键/单个合成符咒结果
    public const short GC_Compose_All_Flag = 11214;             //返回所有可合成符咒
    public const short GC_Get_PetList = 11208;                  //返回所有灵宠列表
    public const short GC_Update_PetList = 11212;               //推送灵宠更新信息
    public const short GC_Get_FlagList = 11210;                 //返回所有符咒信息列表
    public const short GC_Update_FlagList = 11211;              //更新符咒信息
    #endregion

    #region 短消息集合 //英雄信息
    /// <summary>
    /// Hero ids run from 11300 to 11310. The fragment list request 11300 is followed by 11301 and
    /// then three GC_ ids, 11302 to 11304. The requests 11305, 11306 and 11307 come three in a row,
    /// with the update id 11308 after them. The convert pair is 11309→11310.
    /// </summary>
    public const short CG_HeroFragment_ShowList = 11300;         //请求英雄碎片列表
    public const short CG_Compose_HeroInfo = 11305;              //英雄界面合成指定英雄
    public const short CG_UpTrait_HeroInfo = 11306;              //请求提升特质
    public const short CG_LevelUp_HeroInfo = 11307;              //升级/升阶
    public const short CG_Convert_HeroFragment = 11309;          //将碎片合成英雄

    public const short GC_HeroFragment_ShowList = 11301;         //返回英雄碎片列表
    public const short GC_HeroDetailedList_Show  = 11302;        //返回英雄详细列表
    public const short GC_HeroDecomposeList = 11303;             //英雄回炉信息
    public const short GC_HeroSkill_Show = 11304;                //返回英雄技能信息
    public const short GC_Update_HeroFragment_Info = 11308;      //服务器更新英雄碎片信息
    public const short GC_Convert_HeroFragment = 11310;          //返回合成结果
    #endregion

    #region 短消息集合 //膜拜系统
    /// <summary>
    /// Worship ids run from 11400 to 11409 as five strict pairs, each request even and its reply
    /// the next odd value.
    /// </summary>
    public const short CG_Show_Worship = 11400;                 //请求展示膜拜面板
    public const short CG_Worship = 11402;                      //请求膜拜
    public const short CG_Show_Ballot = 11404;                  //打开投票面板
    public const short CG_Ballot = 11406;                       //投票
    public const short CG_Show_Ranks = 11408;                   //显示排行榜

    public const short GC_Show_Worship = 11401;                 //服务器发送展示膜拜面板
    public const short GC_Worship = 11403;                      //服务器发送玩家膜拜结果
    public const short GC_Show_Ballot = 11405;                  //服务器发送投票面板
    public const short GC_Ballot = 11407;                       //服务器发送投票结果
    public const short GC_Show_Ranks = 11409;                   //返回排行榜信息
    #endregion

    #region 短消息集合 //每日投资
    /// <summary>
    /// Fund ids run from 11500 to 11505 as three pairs, each reply one above its request. Here all
    /// the CG_ ids are declared before the GC_ ids.
    /// </summary>
    public const short CG_Show_LevelUpFund = 11500;                //请求投资面板
    public const short CG_Active_LevelUpFund = 11502;              //激活投资奖励
    public const short CG_Award_LevelUpFund = 11504;               //领取奖励
    public const short GC_Show_LevelUpFund = 11501;                //返回投资面板信息
    public const short GC_Active_LevelUpFund = 11503;              //返回激活投资奖励
    public const short GC_Award_LevelUpFund = 11505;               //返回领取奖励
    #endregion

    #region 短消息集合 //天宫一探
    /// <summary>
    /// Lottery ids pair as 11700→11701, 11702→11703 and 11708→11709.
    /// </summary>
    public const short CG_Show_Lottery = 11700;                 //打开天宫一探面板
    public const short CG_Lottery = 11702;                      //进行天宫一探
    public const short CG_Get_Lottery_BroadCast = 11708;        //请求天宫一探公告

    public const short GC_Show_Lottery = 11701;                 //显示天宫一探面板
    public const short GC_Lottery = 11703;                      //请求天宫一探返回
    public const short GC_Get_Lottery_BroadCast = 11709;        //返回天宫一探公告内容
    #endregion

    #region 短消息集合 //商城
    /// <summary>
    /// The GC_ list refresh takes the base value 11800. The only request, 11801, pairs with 11802.
    /// </summary>
    public const short CG_Buy_Mall = 11801;                  //购买物品

    public const short GC_Show_Mall_List = 11800;            //刷新商城
    public const short GC_Buy_Mall = 11802;                  //购买物品结果
    #endregion

    #region 短消息集合 //财神
    /// <summary>
    /// Mammon ids form two pairs, 11900→11901 and 11902→11903, and then 11904 stands alone as a GC_
    /// id.
    /// </summary>
    public const short CG_Mammon_Betting = 11900;             //请求下注
    public const short CG_Mammon_Broad = 11902;               //请求公告

    public const short GC_Mammon_Betting = 11901;             //回复下注
    public const short GC_Mammon_Broad = 11903;               //回复请求公告
    public const short GC_Get_MammonInfo = 11904;             //服务器结算后广播
    #endregion

    #region 短消息集合 //月卡
    /// <summary>
    /// The month card block has the GC_ info id at the base, 12000, with this request at 12001
    /// between the two GC_ ids 12000 and 12002.
    /// </summary>
    public const short CG_Get_MonthCard = 12001;            //领取今日月卡

    public const short GC_Show_MonthCard_Info = 12000;      //返回月卡信息
    public const short GC_Update_MonthCard_Info = 12002;    //更新月卡信息
    #endregion

    #region 短消息集合 //神秘商店
    /// <summary>
    /// The two requests 12100 and 12101 come before the GC_ ids 12102 and 12103. The buy ids form a
    /// plain pair, 12104→12105.
    /// </summary>
    public const short CG_Show_MysteryShop = 12100;            //展示商店
    public const short CG_Refresh_MysteryShop = 12101;         //刷新商店物品列表
    public const short CG_Buy_MysteryShop = 12104;             //购买物品

    public const short GC_Show_MysteryShop = 12102;            //返回商店外层
    public const short GC_MysteryShop_List = 12103;            //返回商品列表
    public const short GC_Buy_MysteryShop = 12105;             //购买物品结果返回
    #endregion

    #region 短消息集合 //新手引导/逻辑上的开启功能
    /// <summary>
    /// The sync request 12200 is followed by 12201, and the three function-open GC_ ids take 12202
    /// to 12204.
    /// </summary>
    public const short CG_Sync_Newguide = 12200;             //请求同步新手引导数据
    public const short GC_Load_Newguide = 12201;             //返回初始化系统引导数据

    public const short GC_Load_OpenFunction = 12202;         //返回初始化开启功能
    public const short GC_Update_OpenFunction = 12203;       //返回更新功能开启
    public const short GC_Check_OpenFunction = 12204;        //返回查询结果功能开启
    #endregion

    #region 短消息集合 //完成任务开关
    /// <summary>
    /// A region made of two GC_ ids, 12300 and 12301, with no request.
    /// </summary>
    public const short GC_Offon = 12300;                    //返回完成任务开关
    public const short GC_Update_Offon = 12301;             //返回更新完成任务开关
    #endregion

    #region 宝物系统
    /// <summary>
    /// Ornament ids run from 12400 to 12419. Each of the two list requests, 12400 and 12403, is
    /// followed by two GC_ ids: 12401/12402 and 12404/12405. From 12406 on, each request is even
    /// and its reply the next odd value, up to grab 12418→12419.
    /// </summary>
    public const short CG_Get_OrnamentsChipList = 12400;    //请求宝物碎片列表
    public const short CG_Get_OrnamentsList = 12403;        //请求宝物列表
    public const short CG_Dress_Ornaments = 12406;          //装备宝物
    public const short CG_Unsnatch_Ornaments = 12408;       //拆除宝物
    public const short CG_Streng_Ornaments = 12410;         //强化宝物
    public const short CG_Refine_Ornaments = 12412;         //宝物精炼
    public const short CG_Streng_Compose = 12414;           //合成宝物
    public const short CG_Grab_RoleList = 12416;            //request role list
    public const short CG_Grab_OrnamentsChip = 12418;       //grab ornaments chip

    public const short GC_UpDate_OrnamentsChipInfo_List = 12401;    //服务器更新宝物碎片信息
    public const short GC_Get_OrnamentsChipInfo_List = 12402;       //服务器发送宝物碎片列表
    public const short GC_UpDate_OrnamentsInfo_List = 12404;        //服务器更新宝物信息
    public const short GC_Get_OrnamentsInfo_List = 12405;           //服务器发送宝物信息列表
    public const short GC_Dress_Ornaments = 12407;                  //服务器返回装备宝物
    public const short GC_Unsnatch_Ornaments = 12409;               //服务器返回拆除宝物
    public const short GC_Streng_Ornaments = 12411;                 //返回强化宝物后属性
    public const short GC_Refine_Ornaments = 12413;                 //服务器返回宝物精炼结果
    public const short GC_Compose_Ornaments = 12415;                //服务器返回合成宝物结果
    public const short GC_Grab_RoleInfoList = 12417;                //return role list
    public const short GC_Grab_Result = 12419;                      //return grab result

    #endregion

    #region 体力
    /// <summary>
    /// Physical ids pair as 12500→12501 and 12503→12504, with the broadcast id 12502 between them.
    /// </summary>
    public const short CG_Show_Physical = 12500;        //请求体力
    public const short CG_Free_Add_Physical = 12503;

    public const short GC_Show_Physical = 12501;        //服务器回复请求
    public const short GC_Update_Physical = 12502;      //服务器广播
    public const short GC_Free_Add_Physical = 12504;
    #endregion

    #region PVP 战报
    /// <summary>
    /// 12600 is followed by its GC_ id 12601. The report request 12602 has no GC_ id next to it in
    /// this region.
    /// </summary>
    public const short CG_PVP_Battle = 12600;              //通知服务器开始PVP战斗
    public const short CG_PVP_Battle_Report = 12602;       //请求播放战报
    public const short GC_PVP_Battle = 12601;              //服务器返回战斗信息
    #endregion

    #region 排行榜
    /// <summary>
    /// Rank ids pair as 12700→12701 and 12702→12703. 12704 and 12705 are two GC_ ids with no
    /// request, even though 12703 is declared after them.
    /// </summary>
    public const short CG_Show_Rank = 12700;               //请求显示排行榜
    public const short CG_Self_Rank = 12702;               //请求玩家排行
    public const short GC_Show_Rank = 12701;               //服务器返回请求
    public const short GC_HeroShow_Rank = 12704;           //展示武将排行
    public const short GC_EquipOrnamentsShow_Rank = 12705; //展示装备宝物排行
    public const short GC_Self_Rank = 12703;               //服务器返回玩家排行
    #endregion

    #region 神将招募
    /// <summary>
    /// Recruit ids pair as 12800→12801 and 12803→12804, with the single GC_ id 12802 between them.
    /// </summary>
    public const short CG_Show_Recruit = 12800;            //请求神将招募
    public const short CG_Hero_Recruit = 12803;            //请求神将招募武将
    public const short GC_Show_Recruit = 12801;            //返回神将招募
    public const short GC_Hero_Recruit_Specially = 12802;  //特殊英雄推送
    public const short GC_Hero_Recruit = 12804;            //返回神将招募英雄
    #endregion

    #region 小红点显示
    /// <summary>
    /// A single GC_ id, 12900.
    /// </summary>
    public const short GC_Red_Point = 12900;            //服务器推送小红点
    #endregion

    #region 登陆相关
    /// <summary>
    /// Login ids run from 13000 to 13019. 13000→13001, then the enter request 13002 is followed by
    /// four GC_ ids, 13003 to 13006. After that the requests are odd and each reply is the next
    /// even value: 13007→13008, 13009→13010, 13011→13012, 13013→13014 and 13017→13018. 13015, 13016
    /// and 13019 are GC_ ids with no request.
    /// </summary>
    public const short CG_Aync_Request = 13000;         //请求同步数据
    public const short CG_Loading_Role = 13002;         //请求进入游戏界面
    public const short CG_CompleteNewWave = 13007;      //请求首次挑战关卡
    public const short CG_ReFreshname = 13009;          //请求刷新名字
    public const short CG_Rename = 13011;               //请求玩家改名
    public const short CG_Role_Bind = 13013;            //玩家绑定领奖
    public const short CG_Change_HeadIcon = 13017;      //改变玩家头像

    public const short GC_Aync_Request = 13001;         //登录角色加载
    public const short GC_Loading_Role = 13003;         //返回进入游戏界面三个状态
    public const short GC_Update_Role = 13004;          //更新玩家属性
    public const short GC_Update_RoleRes = 13005;       //更新玩家资源
    public const short GC_Update_RoleWar = 13006;       //更新玩家战斗属性
    public const short GC_Enter_Game = 13008;           //返回首次挑战关卡
    public const short GC_ReFreshname = 13010;          //返回刷新名字
    public const short GC_Rename = 13012;               //返回玩家改名
    public const short GC_Role_Bind = 13014;            //服务器返回玩家绑定领奖
    public const short GC_Role_PveHero = 13015;         //服务器推送更新玩家pve英雄
    public const short GC_Role_PvpHero = 13016;         //服务器推送更新玩家pvp英雄
    public const short GC_Change_HeadIcon = 13018;      //服务器返回玩家修改头像
    public const short GC_FirstLogin = 13019;           //服务器下发天宫不扫荡信息
    #endregion

    #region 邀请好友
    /// <summary>
    /// Invitation ids run from 13803 to 13820 and are declared out of value order. 13804, 13806 and
    /// 13808 pair with 13805, 13807 and 13809. 13813→13814, 13815→13816, 13817→13818 and
    /// 13819→13820 follow the same rule. 13803 and 13810 to 13812 are GC_ ids with no request.
    /// </summary>
    public const short CG_Get_InvitationReward = 13804;  //请求获取邀请人数奖励
    public const short CG_Get_ActionReward = 13806;      //请求获取行动值奖励
    public const short CG_Invitation = 13808;            //请求邀请好友
    public const short CG_Get_ActionCount = 13817;       //获取当前行动值
    public const short CG_Get_Invitation = 13819;        //个人邀请
    public const short CG_Share = 13813;                 //发起分享
    public const short CG_Give_ShareReward = 13815;      //分享领奖

    /// <summary>
    /// This GC_ id, 13810, is declared apart from the other GC_ ids but falls inside the same run
    /// of values, between 13809 and 13811.
    /// </summary>
    public const short GC_Get_Share = 13810;             //通知服务器开始分享

    public const short GC_Get_InvitationRewardList = 13803; //返回邀请人数奖励
    public const short GC_Get_InvitationReward = 13805; //返回请求邀请好友获取人数奖励
    public const short GC_Get_ActionReward = 13807;  //返回请求邀请好友获取行动奖励
    public const short GC_Invitation = 13809;       //返回请求邀请好友
    public const short GC_Get_ActionCount = 13818;  //返回当前行动值
    public const short GC_Get_Invitation = 13820;   //返回个人邀请
    public const short GC_Get_ShareList = 13811;    //返回分享列表
    public const short GC_Update_Share = 13812;     //返回更新分享状态
    public const short GC_Share = 13814;            //返回分享结果
    public const short GC_Give_ShareReward = 13816; //返回分享领奖结果
    #endregion

    #region 签到
    /// <summary>
    /// Sign-in ids form two pairs, 13100→13101 and 13102→13103.
    /// </summary>
    public const short CG_Show_SignIn = 13100;          //请求签到面板
    public const short CG_SignIn = 13102;               //请求签到

    public const short GC_Show_SignIn = 13101;          //返回签到面板
    public const short GC_SignIn = 13103;               //返回签到结果
    #endregion

    #region 熔炉
    /// <summary>
    /// Smelter ids form four pairs from 13200 to 13207, each request even and its reply the next
    /// odd value.
    /// </summary>
    public const short CG_Smelter_Decompose = 13200;    //请求熔炉分解
    public const short CG_Smelter_Recover = 13202;      //请求熔炉回收
    public const short CG_Smelter_Show_Decompose = 13204; //请求重置抽封信息
    public const short CG_Smelter_Show_Recover = 13206; //请求回收信息


    public const short GC_Smelter_Decompose = 13201;     //服务器返回分解
    public const short GC_Smelter_Recover = 13203;       //服务器返回回收
    public const short GC_Smelter_Show_Decompose = 13205;//服务器返回抽封信息
    public const short GC_Smelter_Show_Recover = 13207; //服务器返回回收信息
    #endregion

    #region 特价商店
    /// <summary>
    /// The two requests 13300 and 13301 come before the shop reply 13302. The buy ids form a plain
    /// pair, 13303→13304.
    /// </summary>
    public const short CG_Show_SpecialPriceShop = 13300;         //展示特价商店
    public const short CG_Refresh_SpecialPriceShop = 13301;      //刷新特价商店
    public const short CG_Buy_SpecialPriceShop = 13303;          //购买物品

    public const short GC_Show_SpecialPriceShop = 13302;         //返回初始化特价商店部分
    public const short GC_Buy_SpecialPriceShop = 13304;          //服务端返回购买结果
    #endregion

    #region 系统包
    /// <summary>
    /// System ids run from 13400 to 13416. The pairs are 13401→13402, 13404→13405, 13406→13407 and
    /// 13408→13409. 13414 is followed by both 13415 and 13416. Here the key reply, 13410, is one
    /// below its request, 13411. 13400 and 13403 stand alone as GC_ ids.
    /// </summary>
    public const short CG_Sys_GetTime = 13401;                   //同步系统时间
    public const short CG_Sys_Backstage = 13404;                 //发送后台信息
    public const short CG_Sys_Exit = 13406;                      //发送退出游戏
    public const short CG_Get_Equipment_Ornaments = 13408;       //获取装备宝物阅读
    public const short CG_Send_WorldOut   = 13414;               //跑马灯
    public const short CG_Key = 13411;                           //激活码请求
    public const short CG_Commentary_Reward = 13412;             //好评领取

    public const short GC_Sys_Reward = 13400;                    //服务端返回奖励
    public const short GC_System_Time = 13402;                   //返回系统时间
    public const short GC_User_Unusual = 13403;                  //账号异常
    public const short GC_Sys_Backstage = 13405;                 //服务器确认后台本次信息
    public const short GC_Sys_Exit = 13407;                      //退出游戏结果
    public const short GC_Get_Equipment_Ornaments = 13409;       //获取装备宝物阅读结果
    public const short GC_Send_WorldOut = 13415;                 //返回大家打断
    public const short GC_WorldOut_Content = 13416;              //列表信息
    public const short GC_Key = 13410;                           //返回
    #endregion

    #region 任务系统
    /// <summary>
    /// Task ids run from 13500 to 13510. The GC_ id 13500 takes the base, the two requests 13501
    /// and 13502 come before 13503, and 13504 to 13506 are GC_ ids with no request. The reward ids
    /// then pair as 13507→13508 and 13509→13510.
    /// </summary>
    public const short CG_Task_OpenTaskPanel = 13501;            //玩家请求任务面板
    public const short CG_Task_CommitTask = 13502;               //玩家请求提交任务

    public const short CG_TaskDaily_Reward   = 13507;           //请求领取活跃奖励
    public const short CG_TaskDaily_IntegrationReward = 13509;           //请求领取活跃积分奖励

    public const short GC_Task_AllTaskList = 13500;              //返回所有任务信息
    public const short GC_Task_RewardList = 13503;               //返回任务奖励（废）

    public const short GC_DailyTask_List = 13504;                //返回所有每日任务信息
    public const short GC_DailyTask_Integration = 13505;         //返回玩家积分信息
    public const short GC_DailyTask_Info = 13506;               //每日任务完成情况
    public const short GC_TaskDaily_Reward = 13508;             //返回领取任务
    public const short GC_TaskDaily_IntegrationReward = 13510;             //返回领取积分任务
    #endregion
    
    #region 战役
    /// <summary>
    /// War ids run from 13600 to 13627, plus the report pair at 13800/13801. That pair lies just
    /// below the first invitation id, 13803. Start and sweep, 13600 and 13601, are two requests
    /// that come before 13602.
    /// </summary>
    public const short CG_War_Start = 13600;                    //开始战役  
    public const short CG_War_Sweeps = 13601;                   //战役扫荡

    public const short CG_EliteWar_getReward = 13616;           //请求领取精英关卡奖励
    public const short CG_HardWave_getReward = 13620;           //请求领取修罗关卡奖励

    /// <summary>
    /// Paired war ids are 13605→13606, 13607→13608, 13609→13610, 13611→13612 and 13613→13614, with
    /// the rewards at 13616→13617 and 13620→13621. 13603, 13604, 13618, 13619, 13623, 13624 and
    /// 13626 are GC_ ids with no request.
    /// </summary>
    public const short CG_War_End = 13605;                      //结束战役
    public const short CG_War_Info = 13607;                     //显示战役信息

    public const short CG_War_Hero_In = 13609;                  //战役英雄属性计算    
    public const short CG_War_getReward = 13611;                //领取奖励
    public const short CG_Reset_WaveInfo = 13613;               //重置关卡
    public const short CG_Buy_EliteWaveTimes = 13615;           //购买精英关卡次数
    public const short CG_Buy_HardWaveTimes = 13622;            //购买修罗关卡次数

    public const short CG_War_Report = 13800;                   //战报
    /// <summary>
    /// 13625 lies between 13624 and 13626 in the war band. 13627, the next value, is declared in
    /// the daily region below.
    /// </summary>
    public const short CG_Pvp_CheckInfo = 13625;                //觉醒战获得额外挑战次数
    public const short GC_War_Start = 13602;                    //开始战役返回
    public const short GC_War_Xtreme_Info = 13603;              //返回当前精英关卡信息
    public const short GC_UpdateWar_Xtreme_Info = 13604;        //推送精英关卡信息

    public const short GC_UpdateEliteWar_Gift_Info = 13617;     //推送精英关卡奖励信息
    public const short GC_War_HardWave_Info = 13618;            //返回当前修罗关卡信息
    public const short GC_UpdateWar_HardWave_Info = 13619;      //推送修罗关卡信息
    public const short GC_UpdateHardWave_Gift_Info = 13621;     //推送修罗关卡奖励信息

    public const short GC_War_End = 13606;                      //结束战役请求
    public const short GC_War_Info = 13608;                     //返回战役信息
    public const short GC_UpdateFirstKill_Info = 13623;         //推送关卡首杀信息
    public const short GC_UpdateMaxWaveCount_Info = 13624;      //推送关卡已挑战的最大波次

    public const short GC_War_Hero_In = 13610;                  //传递回战役英雄信息    
    public const short GC_War_getReward = 13612;                //领取奖励返回
    public const short GC_Reset_WaveInfo = 13614;               //重置关卡返回
    public const short GC_War_Report= 13801;                    //战报返回

    public const short GC_Update_WavePvp = 13626;               //播放战报

    #endregion
    #region 每日挑战
    /// <summary>
    /// Daily ids run from 13700 to 13709. They pair as 13700→13701 and 13702→13703. Then the three
    /// requests 13704, 13705 and 13706 come in a row before 13707. The show pair is 13708→13709.
    /// </summary>
    public const short CG_WarDaily_ChallengeTimes = 13700;      //查询重置每日挑战剩余次数
    public const short CG_WarDaily_Challenge = 13702;           //购买每日挑战次数
    public const short CG_WarDaily_End = 13704;                 //请求结束每日挑战
    public const short CG_WarDaily_Buy = 13705;                 //购买次数
    public const short CG_WarDaily_Hero_In = 13706;             //查看英雄属性
    public const short CG_WarDaily_Show_Hero = 13708;           //展示英雄数据

    public const short GC_WarDaily_ChallengeTimes = 13701;      //返回查询重置每日挑战剩余次数
    public const short GC_WarDaily_Challenge = 13703;           //返回购买每日挑战次数
    public const short GC_WarDaily_Hero_In = 13707;             //返回英雄属性
    public const short GC_WarDaily_Show_Hero = 13709;           //返回英雄数据
    /// <summary>
    /// This GC_ id borrows 13627 from the war band, just below the first peak id, 13628.
    /// </summary>
    public const short GC_Update_WarDailyPvp  = 13627;          //播放每日挑战战报
    #endregion
    #region 巅峰竞技
    /// <summary>
    /// Peak ids run from 13628 to 13639. They pair as 13628→13629, 13631→13632, 13634→13635,
    /// 13636→13637 and 13638→13639. 13630 and 13633 are single GC_ update ids. The 13638 pair is
    /// declared out of value order.
    /// </summary>
    public const short CG_WarHighest_Enter = 13628;             //进入巅峰竞技场
    public const short CG_WarHighest_Wave = 13631;              //查询巅峰竞技场的波次
    public const short CG_WarHighest_Hero_In = 13638;           //查看英雄属性
    public const short CG_WarHighest_Start = 13634;             //开始挑战    
    public const short CG_WarHighest_Rank = 13636;              //查询巅峰竞技场排行榜

    public const short GC_WarHighest_Enter = 13629;             //返回进入巅峰竞技场
    public const short GC_WarHighest_Update = 13630;            //更新巅峰竞技场
    public const short GC_WarHighest_Wave = 13632;              //返回查询巅峰竞技场的波次
    public const short GC_WarHighest_Wave_Update = 13633;       //更新巅峰竞技场的波次
    public const short GC_WarHighest_Hero_In = 13639;           //返回英雄属性
    public const short GC_WarHighest_Start = 13635;             //返回开始挑战
    public const short GC_WarHighest_Rank = 13637;              //返回查询巅峰竞技场排行榜
    #endregion                   

}
