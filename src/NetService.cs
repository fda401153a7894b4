/*
 * Sends game messages to a server as HTTP POSTs and routes the replies to registered handlers.
 * SendPackage records a message's serial ID as pending, then either sends it at once or queues it.
 * Each frame, once the network is judged reachable, Update resends timed-out messages, drains the
 * queue, sends heartbeats, sets the loading panel, and dispatches parsed replies. DoSendMessage
 * posts the framed batch, optionally compressed and encoded. ReceiveMsgFromServer decodes a reply
 * into per-serial groups, each matched against the in-flight list. All queues and buffers are
 * static and shared, and sending needs the single instance set in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using FengBao_StaticData;


/// <summary>
/// RequireComponent makes Unity add RegisterService next to this component, and its Start registers
/// the reply handlers.
/// </summary>
[RequireComponent(typeof(RegisterService))]
public class NetService : MonoBehaviour
{
    /// <summary>
    /// The timeout scales with the number of attempts: UpdateSendTimeout resends once the elapsed
    /// time exceeds this value times sendTimes, which is 5 s after the first send and 10 s after
    /// the second.
    /// </summary>
    public const float SEND_MESSAGE_TIMEOUT = 5f;   // 发送消息超时时间。
    /// <summary>
    /// Every StartSendMessage pushes sendHeartbeatTime this many seconds ahead, so a heartbeat goes
    /// out only after that long without any send.
    /// </summary>
    public const float HEARTBEAT_TIME = 300f;       // 心跳时间。
    /// <summary>
    /// Only messages that don't show the loading panel are held back once this many are in flight.
    /// Messages that show it skip the limit.
    /// </summary>
    public const int SEND_MESSAGE_COUNT = 2;        // 同时发送数量。
    /// <summary>
    /// Reaching this count only logs a warning, and the message is still sent.
    /// </summary>
    public const int SEND_MESSAGE_COUNT_MAX = 4;    // 发送数量警告
    /// <summary>
    /// An item already sent this many times that times out again is flagged with sendException
    /// instead of being resent, and that flag makes UpdateShowLoadingUI open the reconnect panel.
    /// </summary>
    public const int SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN = 3;  // 发送消息三次失败返回登陆
    private const float CHECK_NET_INTERVAL = 2f;    // 检测网络状况间隔
    /// <summary>
    /// GetAyncRequestMsg compresses before it encodes, and ReceiveMsgFromServer reverses the two
    /// steps. Both read these flags at call time.
    /// </summary>
    public static bool NET_MESSAGE_COMPRESS = true; // 压缩。
    public static bool NET_MESSAGE_ENCODE = true;   // 加密。

    /// <summary>
    /// Realtime deadline for the next heartbeat. It moves forward on each send and when the network
    /// turns available.
    /// </summary>
    public static float sendHeartbeatTime;
    /// <summary>
    /// Set in Awake. Static paths such as SendPackage, ResendExceptionPackage and ClearAllData
    /// dereference it.
    /// </summary>
    public static NetService instance = null;

    /// <summary>
    /// Headers passed with every POST in DoSendMessage. GET stores the session cookie here.
    /// </summary>
    public Dictionary<string, string> heads = new Dictionary<string, string>();


    /// <summary>
    /// Holds MsgWriter objects deferred by SendPackage. The queue is non-generic, so each item is
    /// cast back when dequeued.
    /// </summary>
    private static Queue waitForSendQueue = new Queue();        // 等待发送队列。
    /// <summary>
    /// In-flight messages. An entry leaves only through RemoveFromWaitList, when a reply with its
    /// serial ID arrives, or through ClearAllData.
    /// </summary>
    private static List<MsgWriter> waitForCallbackList = new List<MsgWriter>();    // 等待回调列表。
    private static List<ReceiveMessage> receivedMsgList = new List<ReceiveMessage>(); // 收到的数据列表。
    /// <summary>
    /// AddWaitForConfirmSerialIDOrderly keeps this list ascending. In orderly mode, only the reply
    /// for the head serial may be dispatched next.
    /// </summary>
    private static LinkedList<short> waitForConfirmSerialIDLst = new LinkedList<short>(); // 等待确认的协议号链表。
    /// <summary>
    /// Serial IDs the server has not yet acknowledged, each stored as both key and value. Every
    /// outgoing batch lists all of them, and RemoveRequestBeanFromList drops the ones the server
    /// confirms.
    /// </summary>
    public static Hashtable requestBeanLst = new Hashtable();   // 异步请求消息列表。
    /// <summary>
    /// Scratch buffer for one reply. The finally block in ReceiveMsgFromServer truncates it, so no
    /// bytes carry over to the next reply.
    /// </summary>
    private static MemoryStream memStream = new MemoryStream();
    private static BinaryReader reader = new BinaryReader(memStream);
    private static string serverURL = null;     // 服务器地址。
    public static bool isNetAvaliable = false;  // 网络可用

    private float checkNetTimer = 0f;           // 检测网络可用定时器
    /// <summary>
    /// SendPackage clears msgNeedShowLoading for these IDs, which also puts them under the
    /// SEND_MESSAGE_COUNT limit.
    /// </summary>
    public static int[] noWaitingMsgs = { NetMessageType.CG_War_Hero_In, NetMessageType.CG_WarDaily_Hero_In, NetMessageType.CG_WarDaily_Show_Hero, NetMessageType.CG_Sys_Exit, NetMessageType.CG_Sys_Backstage, NetMessageType.CG_Refresh_SpecialPriceShop, NetMessageType.CG_Sync_Newguide }; // 不需要转菊花的消息ID列表

    /// <summary>
    /// SystemDataCenter.Now() when the last successful reply arrived. ProcessTime passes it on when
    /// a round trip is slow.
    /// </summary>
    private static long receiveServerTime = 0;

    // 序列化消息。
    public static BytesWriter msgWriter = new BytesWriter();


    private void Awake()
    {
        instance = this;
        heads.Add("Connection", "close");
        heads.Add("enctype", "multipart/form-data");    // 使用表单方式发包。
        // Resets the shared MsgWriter.serialNumber counter for this session. ClearAllData resets
        // it the same way.
        MsgWriter.serialNumber = 0;
    }


    void OnDestroy()
    {
        instance = null;
    }

    public static void ClearAllData()
    {
        waitForConfirmSerialIDLst.Clear();
        receivedMsgList.Clear();
        requestBeanLst.Clear();
        waitForSendQueue.Clear();
        waitForCallbackList.Clear();
        memStream.SetLength(0);        
        // SetUrl(null) also marks the network unavailable. With no URL, CheckNetAvaliable cannot
        // turn it back on, so Update stops early until a new URL is set.
        instance.SetUrl(null);
        MsgWriter.serialNumber = 0;
    }

    private void Update()
    {
        // While the network is judged unavailable, nothing is sent, resent or dispatched, and
        // replies already parsed wait in receivedMsgList.
        if (!CheckNetAvaliable())
        {
            return;
        }

        // While the reconnect panel is open, timeouts, queue draining and loading-panel updates
        // are frozen, but received replies are still dispatched below.
        if (!UIReconnectPanel.panelIsOpen)
        {
            UpdateSendTimeout();
            UpdateSendPackage();
            UpdateShowLoadingUI();
        }

        if (receivedMsgList.Count > 0)
        {
            AnalysisAllMsgs();
        }
    }

    /// <summary>
    /// 设置URL
    /// </summary>
    /// <param name="linkUrl"></param>
    public void SetUrl(string linkUrl)
    {
        serverURL = linkUrl;
        if (serverURL == null)
        {
            isNetAvaliable = false;
        }
        else
        {
            // Zeroing the timer makes CheckNetAvaliable re-check right away instead of waiting out
            // the 2 s interval.
            checkNetTimer = 0f;

            CheckNetAvaliable();
        }
    }

    /// <summary>
    /// 检测网络是否可用
    /// </summary>
    /// <returns></returns>
    bool CheckNetAvaliable()
    {
        // Reachability is polled at most once per CHECK_NET_INTERVAL, and the cached flag is
        // returned between polls.
        if (checkNetTimer < Time.realtimeSinceStartup)
        {
            checkNetTimer = Time.realtimeSinceStartup + CHECK_NET_INTERVAL;
            // Going from available to unreachable notifies the user through ShowNetInavaliable.
            // Going the other way needs a non-empty URL and also arms the heartbeat deadline.
            if (isNetAvaliable)
            {
                if (Application.internetReachability== NetworkReachability.NotReachable)
                {
                    isNetAvaliable = false;
                    ShowNetInavaliable();
                    return false;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(serverURL) && Application.internetReachability != NetworkReachability.NotReachable)
                {
                    isNetAvaliable = true;
                    sendHeartbeatTime = Time.realtimeSinceStartup + NetService.HEARTBEAT_TIME;
                    return true;
                }
            }
        }
        return isNetAvaliable;
    }

    public void ShowNetInavaliable()
    {
        // The notice appears only while DownloadManager is in STATE_PREENTERGAME.
        if (!isNetAvaliable && DownloadManager.state == DownloadManager.STATE_PREENTERGAME)
        {
            MUtils.ShowNotice(StormLocalization.Get("NO_network"), this.gameObject, "ShowNetInavaliable", string.Empty,string.Empty,string.Empty);
        }
    }

    static void UpdateShowLoadingUI()
    {
        bool showFlowerPanel = false;
        // The first in-flight item flagged sendException opens the reconnect panel and returns at
        // once, so the loading panel is left as it was.
        foreach (MsgWriter item in waitForCallbackList)
        {
            if (item.sendException)
            {
                UIReconnectPanel.OpenReconnectPanel(StormLocalization.Get("NetworkDisConnected_ClickToConnect"));
                return;
            }
            if (item.msgNeedShowLoading)
            {
                showFlowerPanel = true;
            }
        }

        // Queued messages are checked as well as in-flight ones.
        foreach (MsgWriter item in waitForSendQueue)
        {
            if (item.msgNeedShowLoading)
            {
                showFlowerPanel = true;
            }
        }

        ShowFlowerPanel(showFlowerPanel);
    }

    static void ShowFlowerPanel(bool show)
    {
        if (show)
        {
            // The active check avoids activating an already visible panel every frame. Hiding
            // below is done without a check.
            if (! UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.activeInHierarchy)
            {
                UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.SetActive(true);
            }
            
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获取异步消息请求
    /// </summary>
    public static byte[] GetAyncRequestMsg(MsgWriter msg)
    {
        // msgWriter is one shared static buffer that each call clears and refills, and the
        // caller's message bytes go first.
        msgWriter.ClearStream();
        msgWriter.Write(msg.ms);
        // Length field of the appended CG_Aync_Request sub-message: 2 bytes for the length, 2 for
        // the ID and 4 for the count make 8, plus 2 per pending ID. With 3 pending IDs the field
        // is 14.
        msgWriter.writeUShort((ushort)(8 + requestBeanLst.Count * 2));
        msgWriter.writeShort(NetMessageType.CG_Aync_Request);
        msgWriter.writeInt(requestBeanLst.Count);
        // Hashtable enumeration order is not defined, so the pending IDs are written in no fixed
        // order.
        foreach (short item in requestBeanLst.Values)
        {
            msgWriter.writeShort(item);
        }

        // Trailer after the list: a single 0 on a first send (sendTimes is 1), or 2 followed by
        // the attempt count on a resend. These shorts are not counted in the length field above.
        if (msg.sendTimes > 1)
        {
            // 正常登陆 不记数
            msgWriter.writeShort(2);
            msgWriter.writeShort(msg.sendTimes);
        }
        else
        {
            msgWriter.writeShort(0);
        }

        byte[] byteArray;
        if (NET_MESSAGE_COMPRESS)
        { 
            // GetBuffer returns the whole backing array, which can be longer than the data, so the
            // real length is passed explicitly.
            byteArray = DataHelper.compress(msgWriter.ms.GetBuffer(), (int)msgWriter.ms.Length);
            TDDebug.LogNet("压缩，数据长度 " + msgWriter.ms.Length + "->" + byteArray.Length, DebugLevel.Detail);
            if (NET_MESSAGE_ENCODE)
            {
                // Only the low byte of the serial ID is passed: serial 300 becomes 44.
                byteArray = DataHelper.Encode(byteArray, byteArray.Length, (byte)msg.serialID);
            }
        }
        else if (NET_MESSAGE_ENCODE)
        {
            byteArray = DataHelper.Encode(msgWriter.ms.GetBuffer(), (int)msgWriter.ms.Length, (byte)msg.serialID);
        }
        else
        {
            // ToArray copies exactly Length bytes, unlike GetBuffer.
            byteArray = msgWriter.ms.ToArray();
        }
        return byteArray;
    }    

    /// <summary>
    /// 长连接 发送消息
    /// </summary>
    /// <param name="msgWriter"></param>
    public static void SendPackage(MsgWriter msgWriter)
    {
        // Without a URL the message is dropped: it is not registered, queued or tracked.
        if (string.IsNullOrEmpty(serverURL))
        {
            return;
        }
        try
        {
            foreach (int value in noWaitingMsgs)
            {
                if (value == msgWriter.messageID)
                {
                    msgWriter.msgNeedShowLoading = false;
                    break;
                }
            }

            // The ID is recorded as pending before any send or queueing, so even a queued
            // message's ID appears in batches sent in the meantime.
            if (!requestBeanLst.ContainsKey(msgWriter.serialID))
            {
                requestBeanLst.Add(msgWriter.serialID, msgWriter.serialID);
            }

            if (Config.ANALYSIS_NET_MESSAGE_ORDERLY)
            {
                AddWaitForConfirmSerialIDOrderly(msgWriter.serialID);
            }
            // Messages that show the loading panel are always sent at once, however many are in
            // flight.
            if (msgWriter.msgNeedShowLoading)
            {
                if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT_MAX)
                {
                    TDDebug.LogNet("同时发送消息数量=" + waitForCallbackList.Count, DebugLevel.Warning);
                }
                if (isNetAvaliable && !UIReconnectPanel.panelIsOpen)
                {
                    ShowFlowerPanel(true);
                }
            }
            else
            {
                if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT)
                {
                    // UpdateSendPackage sends one queued item per frame once fewer than
                    // SEND_MESSAGE_COUNT are in flight.
                    waitForSendQueue.Enqueue(msgWriter);
                    return;
                }
            }

            // The message must be in waitForCallbackList before its reply arrives, or
            // RemoveFromWaitList rejects that reply.
            waitForCallbackList.Add(msgWriter);
            instance.StartSendMessage(msgWriter);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }


    private void UpdateSendTimeout()
    {
        foreach (MsgWriter item in waitForCallbackList)
        {
            // Example: on the second attempt sendTimes is 2, so the message is resent after more
            // than 10 s without a reply. An item already at 3 attempts is flagged instead.
            if (Time.realtimeSinceStartup - item.sendRealtime > SEND_MESSAGE_TIMEOUT * item.sendTimes)
            {
                if (item.sendTimes >= SEND_MESSAGE_FAIL_TIMES_RETURN_LOGIN)
                {
                    item.sendException = true;
                }
                else
                {
                    TDDebug.LogNet("超时，流水号=" + item.serialID + "，消息号=" + item.messageID + "，重发=" + item.sendTimes, DebugLevel.Info);
                    StartSendMessage(item);
                    // At most one item is resent per frame.
                    break;
                }
            }
        }
    }

    private void UpdateSendPackage()
    {
        if (waitForSendQueue.Count > 0)
        {
            if (waitForCallbackList.Count >= SEND_MESSAGE_COUNT)
            {
                return;
            }

            // 设置发送状态
            MsgWriter item = waitForSendQueue.Dequeue() as MsgWriter;
            waitForCallbackList.Add(item);
            StartSendMessage(item);
        }
        else if (sendHeartbeatTime < Time.realtimeSinceStartup)
        {
            SendHeartbeat();
        }
    }

    public static void ResendExceptionPackage()
    {
        // Resends every flagged in-flight item. StartSendMessage clears the flag and raises
        // sendTimes, so the next timeout window grows, reaching 20 s on a fourth attempt.
        foreach (MsgWriter item in waitForCallbackList)
        {
            if (item.sendException)
            {
                TDDebug.LogNet("发送, 重新给服务器发消息，流水号 = " + item.serialID + "    消息号 = " + item.messageID, DebugLevel.Info);
                instance.StartSendMessage(item);
            }
        }
    }

    private void SendHeartbeat()
    {
        // 获取服务器时间。
        if (isNetAvaliable)
        {
            SystemCGMessage.CG_Sys_GetTime(false);
        }
    }    

    /// <summary>
    /// One server message taken from a reply. content stays null when the payload is empty.
    /// </summary>
    private class Message
    {
        public byte[] content;
        public short messageID;
    }

    /// <summary>
    /// All messages carried in one reply group, tagged with the serial ID they answer.
    /// </summary>
    private class ReceiveMessage
    {
        public short serialID;
        public List<Message> msgs;

        public ReceiveMessage()
        {
            msgs = new List<Message>();
        }
    }


    private void StartSendMessage(MsgWriter msg)
    {
        // Each attempt resets the heartbeat deadline and the timeout clock and adds one to
        // sendTimes. GetAyncRequestMsg reads that count to mark a resend.
        sendHeartbeatTime = Time.realtimeSinceStartup + NetService.HEARTBEAT_TIME;
        msg.sendRealtime = Time.realtimeSinceStartup;
        msg.sendException = false;
        msg.sendTimes++;

        // The send still starts when the URL is empty, and only an error is logged.
        if (string.IsNullOrEmpty(serverURL))
        {
            Debug.LogError("serverURL is null");
        }
        // The send runs as this instance's coroutine, so disabling or destroying the component
        // stops it.
        StartCoroutine(DoSendMessage(serverURL, msg, ReceiveMsgFromServer));
    }

    private static void AddWaitForConfirmSerialIDOrderly(short data)
    {
        // Inserts in ascending order and allows duplicates. Example: for the list 3,7,9 and data
        // 8, 8 is neither <= 3 nor >= 9, so the walk stops at 9 and inserts before it, giving
        // 3,7,8,9.
        if (waitForConfirmSerialIDLst.Count == 0)
        {
            waitForConfirmSerialIDLst.AddFirst(data);
        }
        else if (data <= waitForConfirmSerialIDLst.First.Value)
        {
            waitForConfirmSerialIDLst.AddFirst(data);
        }
        else if (data >= waitForConfirmSerialIDLst.Last.Value)
        {
            waitForConfirmSerialIDLst.AddLast(data);
        }
        else
        {
            LinkedListNode<short> node = waitForConfirmSerialIDLst.First;
            while (node != null)
            {
                if (data <= node.Value)
                {
                    waitForConfirmSerialIDLst.AddBefore(node, data);
                    return;
                }
                node = node.Next;
            }
        }
    }

    public static void RemoveRequestBeanFromList(GC_Aync_Request_Msg msg)
    {
        if (msg == null || msg.requestIdList == null)
        {
            return;
        }
        // Each ID is looked up as a boxed short, matching the keys SendPackage stores, and IDs not
        // present are skipped.
        foreach (short item in msg.requestIdList)
        {
            if (requestBeanLst.ContainsKey(item))
            {
                requestBeanLst.Remove(item);
            }
        }
    }

    private static long RemainingBytes()
    {
        return memStream.Length - memStream.Position;
    }

    public static void ReceiveMsgFromServer(byte[] data)
    {
        try
        {
            if (data == null || data.Length <= 0)
            {
                TDDebug.LogNet("解压，数据长度=0", DebugLevel.Error);
                return;
            }

            // Reverses the send side: decode first, then decompress.
            if (NET_MESSAGE_ENCODE)
            {
                data = DataHelper.Decode(data, data.Length);
            }

            if (NET_MESSAGE_COMPRESS)
            {
                TDDebug.LogNet("解压，数据长度=" + data.Length, DebugLevel.Detail);
                byte[] temp = DataHelper.uncompress(data, data.Length);
                // A failed decompression drops the whole reply. The matching in-flight items stay
                // in the waiting list and are resent on timeout.
                if (temp == null)
                {
                    TDDebug.LogNet("解压，数据长度=" + data.Length+"，失败。Data="+ BitConverter.ToString(data), DebugLevel.Error);
                    return;
                }
                else
                {
                    data = temp;
                }
            }

            // Appends the data and rewinds. Because finally truncates the buffer, it holds only
            // this reply.
            memStream.Seek(0, SeekOrigin.End);
            memStream.Write(data, 0, data.Length);
            memStream.Seek(0, SeekOrigin.Begin);

            // Reply layout is repeated groups of [short serialID][byte count][count × (short
            // length including 4 header bytes, short messageID, payload)]. A length of 10 means 6
            // payload bytes.
            while (RemainingBytes() >= sizeof(short))
            {
                short serialID = Converter.ReadShort(reader);
                ReceiveMessage recMsg = new ReceiveMessage();
                recMsg.serialID = serialID;

                // An unknown serial discards the rest of the reply, including later groups. Groups
                // already parsed stay in receivedMsgList.
                if (!RemoveFromWaitList(serialID, data.Length))
                {
                    memStream.SetLength(0);
                    return;
                }

                if (RemainingBytes() >= sizeof(byte))
                {
                    // The count is read as one byte, so a group holds at most 255 messages.
                    short seqNumber = Converter.ReadByte(reader);
                    for (int i = 0; i < seqNumber; i++)
                    {
                        // A truncated header ends this group early, and the group is still queued
                        // with the messages read so far.
                        if (RemainingBytes() >= sizeof(short) + sizeof(short))
                        {
                            int length = Converter.ReadShort(reader) - sizeof(short) - sizeof(short);
                            short messageID = Converter.ReadShort(reader);
                            Message message = new Message();
                            message.messageID = messageID;
                            // A length of zero or less leaves content null. A payload cut short
                            // yields a shorter array, because ReadBytes stops at the end.
                            if (length > 0)
                            {
                                message.content = reader.ReadBytes(length);
                            }
                            recMsg.msgs.Add(message);
                        }
                        else
                        {
                            TDDebug.LogNet("异常，流水号=" + serialID + " 长度=" + data.Length, DebugLevel.Error);
                            break;
                        }
                    }
                }
                else
                {
                    TDDebug.LogNet("异常，流水号=" + serialID + " 长度=" + data.Length, DebugLevel.Error);
                }

                receivedMsgList.Add(recMsg);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
        finally
        {
            // Runs on every exit, errors included, so a malformed reply leaves no bytes for the
            // next one.
            memStream.SetLength(0);
        }
    }

    private static bool RemoveFromWaitList(short serialID, int len)
    {
        foreach (MsgWriter item in waitForCallbackList)
        {
            if (item.serialID == serialID)
            {
                ProcessTime(item);
                item.Release();
                // The method returns straight after this removal, so the foreach never continues
                // over the changed list.
                waitForCallbackList.Remove(item);
                TDDebug.LogNet("收到，流水号=" + serialID + " 长度=" + len + " 耗时=" + (Time.realtimeSinceStartup - item.sendRealtime), DebugLevel.Info);
                return true;
            }
        }

        TDDebug.LogNet("收到，流水号=" + serialID + " 长度=" + len + "，在消息列表中不存在。", DebugLevel.Warning);
        return false;
    }


    private static void ProcessTime(MsgWriter msg)
    {
        // 纠正服务器时间。
        long c = SystemDataCenter.Now();
        // Round trip in SystemDataCenter.Now() units. The smallest value seen is kept in
        // SystemDataCenter.minProcessTime.
        long processTime = c - msg.sendTimeOnserverTime;
        if (processTime < SystemDataCenter.minProcessTime)
        {
            SystemDataCenter.minProcessTime = processTime;
        }

        int sendmsgtimeGap = constantTemplateVODataCenter.GetTemplateVO(1, true).sendmsgtimeGap;
        // The threshold comes from template 1 and is raised to at least 1000. A template value of
        // 300 becomes 1000, so a round trip of 1200 is reported and one of 900 is not.
        if (sendmsgtimeGap < 1000)
        {
            sendmsgtimeGap = 1000;
        }

        if (processTime > sendmsgtimeGap)
        {
            // DoSendMessage set receiveServerTime just before this reply's callback ran, so it
            // marks this reply's arrival.
            Main.GetInstance().SendMsgHandlerUrl(msg, c, receiveServerTime);
        }
    }

    private static void AnalysisAllMsgs()
    {
        if (Config.ANALYSIS_NET_MESSAGE_ORDERLY)
        {
            if (waitForConfirmSerialIDLst.First == null)
            {
                Debug.LogError("AnalysisMsg: 流水号等待确认列表为空。");
            }
            else
            {
                ReceiveMessage recMsg = null;
                // Only the group matching the smallest pending serial is dispatched, one per
                // frame. Example: with 4 and 5 pending and only 5 received, nothing runs until the
                // reply for 4 arrives.
                for (int i = 0; i < receivedMsgList.Count; i++)
                {
                    if (receivedMsgList[i].serialID == waitForConfirmSerialIDLst.First.Value)
                    {
                        waitForConfirmSerialIDLst.RemoveFirst();
                        recMsg = receivedMsgList[i];
                        receivedMsgList.RemoveAt(i);
                        AnalysisMsg(recMsg);
                        return;
                    }
                }
                TDDebug.LogNet("解析，正在等待流水号=" + waitForConfirmSerialIDLst.First.Value, DebugLevel.Detail);
            }
        }
        else
        {
            // Unordered mode drains every group this frame, in arrival order.
            while (receivedMsgList.Count > 0)
            {
                ReceiveMessage temp = receivedMsgList[0];
                receivedMsgList.RemoveAt(0);
                if (temp == null)
                {
                    Debug.LogError("解析，ReceiveMessage == null");
                }
                else
                {
                    AnalysisMsg(temp);
                }
            }
        }
    }

    private static void AnalysisMsg(ReceiveMessage recMsg)
    {
        for (int i = 0; i < recMsg.msgs.Count; i++)
        {
            Message msg = recMsg.msgs[i];
            if (msg == null)
            {
                Debug.LogError("解析(" + i + ")，Message == null");
                continue;
            }
            try
            {
                // An ID registered with a null handler counts as handled and is only logged.
                // Because the catch is per message, one handler throwing does not stop the rest of
                // the group.
                if (GCMessage.dicMessageMethod.ContainsKey(msg.messageID))
                {
                    if (GCMessage.dicMessageMethod[msg.messageID] != null)
                    {
                        // content may be null when the payload was empty, and it is passed to
                        // MsgReader as it is.
                        MsgReader msgReader = new MsgReader(msg.content);
                        GCMessage.dicMessageMethod[msg.messageID](msgReader);
                    }
                    TDDebug.LogNet("解析，流水号=" + recMsg.serialID + "(" + i + ")，消息号=" + msg.messageID, DebugLevel.Detail);
                }
                else
                {
                    TDDebug.LogNet("解析，流水号=" + recMsg.serialID + "(" + i + ")，消息号=" + msg.messageID + "，未找到消息处理方法。", DebugLevel.Error);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    public void StartNewCoroutine(string url, RequestServerCallBack callBack, bool saveSession = false)
    {
        // A session-saving request drops the stored cookie so GET can store the fresh one.
        if (saveSession && heads != null && heads.ContainsKey("Cookie"))
        {
            heads.Remove("Cookie");
        }
        StartCoroutine(GET(url, callBack, saveSession));
    }

    public IEnumerator GET(string url, RequestServerCallBack callBack, bool saveSession = false)
    {
        TDDebug.LogNet("GET，url=" + url, DebugLevel.Info);

        // This request is built from the URL alone and does not carry heads.
        WWW www = new WWW(url);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (saveSession)
            {
                MUtils.ShowNotice(StormLocalization.Get("Connect_server_Fail"), null, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            // Failures reach the callback neither here nor anywhere else in this coroutine.
            Debug.LogError("URL =" + www.url + " error is :" + www.error);
            //强制更新网络检查的时候UI会出现异常,关掉强制更新再打开
            UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.SetActive(false);
        }
        else
        {
            if (saveSession)
            {
                if (www.responseHeaders.ContainsKey("SET-COOKIE"))
                {

                    string session = www.responseHeaders["SET-COOKIE"];
                    // Keeps the cookie up to the first semicolon, or the whole header without one.
                    int cookieEnd = session.IndexOf(";");
                    string jsessionId = cookieEnd < 0 ? session : session.Substring(0, cookieEnd);
                    // The stored value goes out as the Cookie header on every later POST in
                    // DoSendMessage. For example, the header "a=1; Path=/" stores "a=1".
                    if (!heads.ContainsKey("Cookie"))
                    {
                        heads.Add("Cookie", jsessionId);
                    }
                    else
                    {
                        heads["Cookie"] = jsessionId;
                    }
                }
                else
                {
                    Debug.Log("jsessionId is null!!!!!!!!!!!!");
                }
            }

            if (callBack != null)
            {
                // The callback gets the response body as text, and only on success.
                callBack(www.text);
            }
        }
    }


    public IEnumerator DoSendMessage(string url, MsgWriter msg, RequestServerByteCallBack callBack)
    {
        TDDebug.LogNet("发送，流水号=" + msg.serialID + " 消息号=" + msg.messageID + " 长度=" + msg.ms.Length, DebugLevel.Info);

        // The batch is framed at send time, so each resend rebuilds it with the current pending
        // IDs and attempt count.
        byte[] sendBytes = GetAyncRequestMsg(msg);

        // Stamped before the request so ProcessTime can measure the round trip.
        msg.sendTimeOnserverTime = SystemDataCenter.Now();

        WWW www = new WWW(url, sendBytes, heads);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            // The item stays in the waiting list, and on the next Update that runs
            // UpdateShowLoadingUI this flag opens the reconnect panel.
            msg.sendException = true;
            Debug.LogError("URL=" + www.url + " Error:" + www.error + " Content:" + www.bytes.Length);
        }
        else
        {
            if (www.isDone)
            {
                // Set before the callback so that ProcessTime, reached through
                // ReceiveMsgFromServer, sees this reply's time.
                NetService.receiveServerTime = SystemDataCenter.Now();
                if (callBack != null)
                {
                    callBack(www.bytes);
                }
            }
            else
            {
                TDDebug.LogNet("WWW 还未加载完成", DebugLevel.Error);
            }
        }
    }
}

public class RegisterService : MonoBehaviour
{
    public static void registerMessageReciever()
    {
        // Creates the handler classes and calls GetObservers on each, in list order.
        List<GCMessage> GCMessageList = new List<GCMessage>();
        GCMessageList.Add(new TaskGCMessage());
        GCMessageList.Add(new PvpGCMessage());
        GCMessageList.Add(new BagInfoGCMessage());
        GCMessageList.Add(new HeronewGCMessage());
        GCMessageList.Add(new RoleGCMessage());
        GCMessageList.Add(new WarGCMessage());
        GCMessageList.Add(new PhysicalGCMessage());
        GCMessageList.Add(new RecruitGCMessage());
        GCMessageList.Add(new HeronewGCMessage());
        GCMessageList.Add(new EquipGCMessage());
        GCMessageList.Add(new MallGCMessage());
        GCMessageList.Add(new ArenaGCMessage());
        GCMessageList.Add(new OrnamentGCMessage());
        GCMessageList.Add(new RankGCMessage());
        GCMessageList.Add(new EmailGCMessage());
        GCMessageList.Add(new ArenaGCMessage());
        GCMessageList.Add(new SystemGCMessage());
        GCMessageList.Add(new LotteryGCMessage());
        GCMessageList.Add(new WarDailyGCMessage());
        GCMessageList.Add(new ClimbGCMessage());
        GCMessageList.Add(new MysteryShopGCMessage());
        GCMessageList.Add(new BossGCMessage());
        GCMessageList.Add(new FateGCMessage());
        GCMessageList.Add(new SmelterGCMessage());
        GCMessageList.Add(new BroadcastGCMessage());
        GCMessageList.Add(new ImpressGCMessage());
        GCMessageList.Add(new SignInGCMessage());
        GCMessageList.Add(new FlagGCMessage());
        GCMessageList.Add(new MammonGCMessage());
        GCMessageList.Add(new SpecialPriceShopGCMessage());
        GCMessageList.Add(new LevelupfundGCMessage());
        GCMessageList.Add(new ChargeGCMessage());
        GCMessageList.Add(new MonthCardGCMessage());
        GCMessageList.Add(new NewguideGCMessage());
        GCMessageList.Add(new CdkGCMessage());
        GCMessageList.Add(new RedpointGCMessage());
        GCMessageList.Add(new ActivityGCMessage());
        GCMessageList.Add(new ClubGCMessage());
        GCMessageList.Add(new ClubGiftGCMessage());
        GCMessageList.Add(new ClubBattleGCMessage());
        GCMessageList.Add(new OffonGCMessage());
        GCMessageList.Add(new ShareGCMessage());
        GCMessageList.Add(new ClubDiceGCMessage());
        GCMessageList.Add(new WarhighestGCMessage());

        foreach (GCMessage msg in GCMessageList)
        {
            msg.GetObservers();
        }
    }

    void Start()
    {
        // Start runs on the component that NetService requires, so registration happens when the
        // scene starts it.
        RegisterService.registerMessageReciever();
    }
}
