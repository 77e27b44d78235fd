/*
 * Turns client actions into JSON packets for the game server and turns server bytes back into
 * packets. The actions cover login, lobby and rooms, in-game seats, votes, roles and speech,
 * friends, leagues, tasks, shop and payments. Each public action method builds a JsonPacket from a
 * Protocol id, adds named fields with PutValue, and passes it to the base proxy's send or request.
 * Incoming bytes are decoded in CreatePacket. Socket events call back into this class: a
 * successful connect logs in straight away, and a disconnect is posted to observers on Unity's
 * main thread through Loom. Host, port and HTTP host are read from Config each time the base class
 * asks for them.
 */
using System;
using System.Collections.Generic;
using com.avalon.constant;
using com.avalon.entity;
using com.game.core;
using com.game.net;
using com.game.pureMVC;
using com.game.utils;
using DG.Tweening;
using UnityEngine;
using static com.avalon.constant.Protocol;

namespace com.avalon.proxy
{
  public class AvalonProxy : BaseProxy
  {
    /// <summary>
    /// Decodes the whole byte array as UTF-8 and wraps the text in a JsonPacket, so each buffer
    /// handed in must hold one complete JSON message. The raw text is also written to the Unity
    /// log.
    /// </summary>
    protected override IPacket CreatePacket(byte[] data)
    {
      String json = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
      Debug.Log("Response: " + json);
      // An empty buffer decodes to an empty string and yields null rather than a packet, so
      // callers of CreatePacket have to allow for a null result.
      if (String.IsNullOrEmpty(json))
      {
        return null;
      }
      return new JsonPacket(json);
    }

    /// <summary>
    /// Makes a local packet from the quitting-notice protocol id and sends it to observers as a
    /// notification named by that packet's pid, with the packet as its body. No reconnect is
    /// attempted here.
    /// </summary>
    protected override void client_Disconnected(object sender, NetSocketDisconnectedEventArgs e)
    {
      IPacket packet = new JsonPacket(Protocol.SEND_ME_QUITING_NOTICE);
      // The socket callback can run off Unity's main thread, and Unity objects may only be touched
      // on the main thread. The notification is therefore queued through Loom, so mediators that
      // handle it can safely update the UI. The lambda captures the packet created above.
      Loom.getInstance().QueueOnMainThread((action) =>
      {
        this.SendNotification(packet.pid(), packet);
      }, null);
    }

    /// <summary>
    /// Socket errors, with their error code, and any other exception are written to the Unity log.
    /// Neither branch notifies observers or reconnects.
    /// </summary>
    protected override void client_ErrorReceived(object sender, NetSockErrorReceivedEventArgs e)
    {
      // The check compares exact runtime types, so a subclass of SocketException takes the generic
      // branch below. In that branch the socket error code is not printed.
      if (e.Exception.GetType() == typeof(System.Net.Sockets.SocketException))
      {
        System.Net.Sockets.SocketException exception = (System.Net.Sockets.SocketException)e.Exception;
        String err = "Error: " + e.Function + " - " + exception.SocketErrorCode + "\r\n" + exception.ToString();
        Debug.Log(err);
      }
      else
      {
        Debug.Log("Error: " + e.Function + "\r\n" + e.Exception.ToString());
      }
    }

    /// <summary>
    /// Runs automatically from client_Connected as soon as the socket connects. It reads the
    /// account stored under the base class's m_AppId and sends that account's access token.
    /// </summary>
    public void Login()
    {
      Account account = App.getAccount(this.m_AppId);
      JsonPacket jsonPacket = new JsonPacket(Protocol.LOGIN);
      jsonPacket.PutValue("accessToken", account.accessToken);
      // Unlike the guest, Apple, QQ and WeChat logins, which send Config.ver, this login sends the
      // fixed value 100 as "ver" and adds no "client" platform field.
      jsonPacket.PutValue("ver", 100);
      send(jsonPacket);
    }

    // 退出
    public void Logout()
    {
      IPacket jsonPacket = new JsonPacket(LOGOUT);
      send(jsonPacket);
    }

    public void joinRoom(int id, String password)
    {
      IPacket jsonPacket = new JsonPacket(JOIN_ROOM);
      jsonPacket.PutValue("roomId", id);
      // The room password is sent exactly as given, without trimming.
      jsonPacket.PutValue("password", password);
      send(jsonPacket);
    }

    public void transform(int id, int coin)
    {
      IPacket jsonPacket = new JsonPacket(TRANSFORM);
      jsonPacket.PutValue("player", id);
      jsonPacket.PutValue("coin", coin);
      request(jsonPacket);
    }

    public void danmu(int type, String msg)
    {
      IPacket jsonPacket = new JsonPacket(DAN_MU);
      jsonPacket.PutValue("type", type);
      // Trim means msg must not be null, or a NullReferenceException is thrown before anything is
      // sent. Surrounding whitespace is removed, so "  hi " goes out as "hi".
      jsonPacket.PutValue("msg", msg.Trim());
      send(jsonPacket);
    }

    public void joinLobby()
    {
      IPacket jsonPacket = new JsonPacket(JOIN_LOBBY);
      send(jsonPacket);
    }

    public void RequestRoomList()
    {
      IPacket jsonPacket = new JsonPacket(REQUEST_ROOM_LIST);
      send(jsonPacket);
    }

    /// <summary>
    /// Connecting is what starts the session: Login is sent with no user action, so App must
    /// already hold an account for m_AppId by the time the socket connects.
    /// </summary>
    protected override void client_Connected(object sender, NetSocketConnectedEventArgs e)
    {
      Login();
    }

    // 选择角色
    public void SelectRole(int role)
    {
      IPacket jsonPacket = new JsonPacket(SELECT_ROLE);
      jsonPacket.PutValue("job", role);
      send(jsonPacket);
    }

    public void CommitTeam(List<short> teams)
    {
      IPacket jsonPacket = new JsonPacket(COMMIT_TEAM);
      // The team is sent as one comma-separated string, not as a JSON array. For example, [1, 3,
      // 4] becomes "1,3,4", and an empty list becomes "".
      jsonPacket.PutValue("index", string.Join(",", teams));
      send(jsonPacket);
    }

    public void HangUp()
    {
      IPacket jsonPacket = new JsonPacket(HANG_UP);
      send(jsonPacket);
    }

    /// <summary>
    /// These overrides give the base class its connection endpoints. Because they read Config on
    /// each call, a change to Config takes effect on the next connect.
    /// </summary>
    public override String getSocketHost()
    {
      return Config.socketHost;
    }
    public override int getPort()
    {
      return Config.socketPort;
    }

    public override String getHttpHost()
    {
      return Config.httpHost;
    }

    /// <summary>
    /// Registers under its full type name, com.avalon.proxy.AvalonProxy, which becomes the PureMVC
    /// proxy name used to look this proxy up.
    /// </summary>
    public AvalonProxy() : base(typeof(AvalonProxy).FullName)
    {
    }

    // 坐下
    public void sitdown(int index)
    {
      IPacket packet = new JsonPacket(SITDOWN);
      packet.PutValue("index", index);
      send(packet);
    }

    // 站起
    public void standup()
    {
      IPacket packet = new JsonPacket(STANDUP);
      send(packet);
    }

    public void ready(Boolean ready)
    {
      IPacket packet = new JsonPacket(READY);
      // The flag goes out as a JSON boolean. Calling ready(false) sends an explicit un-ready
      // rather than no message.
      packet.PutValue("ready", ready);
      send(packet);
    }

    /// <summary>
    /// 队伍投票
    /// </summary>
    /// <param name="agree"></param>
    public void vote(Boolean agree)
    {
      IPacket packet = new JsonPacket(VOTE);
      packet.PutValue("value", agree);
      send(packet);
    }

    public void loadPlayerSocial(int player)
    {
      IPacket ipacket = new JsonPacket(LOAD_PLAYER_LIVING_SOCIAL);
      ipacket.PutValue("player", player);
      request(ipacket);
    }

    /// <summary>
    /// 发起投票
    /// </summary>
    /// <param name="agree"></param>
    public void expedition(Boolean agree)
    {
      IPacket ipacket = new JsonPacket(EXPEDTION);
      ipacket.PutValue("expedition", agree);
      send(ipacket);
    }

    public void sendMessage(String message)
    {
      IPacket packet = new JsonPacket(SEND_MESSAGE);
      packet.PutValue("msg", message);
      send(packet);
    }

    // 查看玩家的角色
    public void check(int index)
    {
      IPacket packet = new JsonPacket(CHECK_PLAYER_ROLE);
      packet.PutValue("index", index);
      send(packet);
    }

    // 女巫播报刺杀玩家
    public void requestAssassinate()
    {
      IPacket packet = new JsonPacket(REQUEST_ASSASSINATE);
      send(packet);
    }

    // 女巫行使刺杀权力
    public void assassinate(int index)
    {
      IPacket packet = new JsonPacket(ASSASSINATE);
      packet.PutValue("index", index);
      send(packet);
    }

    public void agreeAssassinate(int answer)
    {
      IPacket ipacket = new JsonPacket(AGREE_ASSASSINATE);
      // The answer is sent as an int here, whereas vote and expedition send booleans.
      ipacket.PutValue("agree", answer);
      send(ipacket);
    }

    // 游戏内的发言结束通知服务器
    public void speakOverInGame()
    {
      IPacket packet = new JsonPacket(SPEAK_OVER_IN_GAME);
      send(packet);
    }

    // 游戏空闲状态发言结束
    public void SpeakOverInIdle()
    {
      IPacket packet = new JsonPacket(SPEAK_OVER_IN_IDLE);
      send(packet);
    }

    // 游戏空闲状态发言
    public void speakInIdle()
    {
      IPacket packet = new JsonPacket(SPEAK_IN_IDLE);
      send(packet);
    }

    public void loadConfig()
    {
      IPacket packet = new JsonPacket(LOAD_CONFIG);
      request(packet);
    }

    // 更换昵称
    public void changeNickname(String newNickname)
    {
      IPacket packet = new JsonPacket(CHANGE_NICKNAME);
      // A null nickname throws at Trim. Only leading and trailing whitespace is removed, so inner
      // spaces are kept.
      packet.PutValue("nickname", newNickname.Trim());
      send(packet);
    }

    public void buyAvatar(int id, int days)
    {
      IPacket packet = new JsonPacket(10);
      packet.PutValue("id", id);
      packet.PutValue("count", days);
      request(packet);
    }

    public void useAvatar(int id)
    {
      IPacket packet = new JsonPacket(USE_AVATAR);
      packet.PutValue("id", id);
      request(packet);
    }

    public void LoadDailyTask()
    {
      IPacket packet = new JsonPacket(LOAD_DAILY_TASK);
      request(packet);
    }

    /// <summary>
    /// 获取我的拉面馆信息
    /// </summary>
    public void getMyLeagueInfo()
    {
      IPacket packet = new JsonPacket(Protocol.LOAD_LEAGUE_INFO);
      request(packet);
    }

    /// <summary>
    /// 创建拉面馆
    /// </summary>
    /// <param name="LeagueName"></param>
    /// <param name="LeagueStatement"></param>
    /// <param name="base64String"></param>
    public void createLeague(String LeagueName, String LeagueStatement, String base64String)
    {
      IPacket packet = new JsonPacket(CREATE_LEAGUE);
      // Name and description are trimmed and must not be null. The base64 image string is passed
      // through untouched.
      packet.PutValue("name", LeagueName.Trim());
      packet.PutValue("des", LeagueStatement.Trim());
      packet.PutValue("image", base64String);
      request(packet);
    }

    // 退出拉面馆
    public void quitLeague()
    {
      IPacket packet = new JsonPacket(QUIT_LEAGUE);
      request(packet);
    }

    //踢出公会
    public void deleteLeagueMember(int id)
    {
      IPacket packet = new JsonPacket(DELETE_LEAGUE_MEMBER);
      packet.PutValue("id", id);
      request(packet);
    }
    // 处理加入公会的请求
    public void dealWithNewMemberRequest(int id, int op)
    {
      IPacket packet = new JsonPacket(DEAL_WITH_NEW_MEMBER_REQUEST);
      packet.PutValue("id", id);
      packet.PutValue("op", op);
      request(packet);
    }

    // 开船
    public void kaiHuang()
    {
      IPacket packet = new JsonPacket(KAI_HUANG);
      send(packet);
    }

    public void applyLeague(int league)
    {
      IPacket packet = new JsonPacket(APPLY_LEAGUE);
      packet.PutValue("league", league);
      request(packet);
    }

    public void updateLeagueInfo(String des, String name, String base64)
    {
      IPacket packet = new JsonPacket(UPDATE_LEAGUE_INFO);
      // Uses the same keys as createLeague, "des", "name" and "image", under a different protocol
      // id. The same trimming rules apply, and null text throws.
      packet.PutValue("des", des.Trim());
      packet.PutValue("name", name.Trim());
      packet.PutValue("image", base64);
      request(packet);
    }
    public void updateRoomInfo(String name, String des, int id, String password, int Level)
    {
      IPacket packet = new JsonPacket(UPDATE_ROOM_STATUS);
      // Name and password are trimmed and description is not, and this update goes through send
      // rather than request. A null name or password throws at Trim.
      packet.PutValue("name", name.Trim());
      packet.PutValue("id", id);
      packet.PutValue("des", des);
      packet.PutValue("password", password.Trim());
      packet.PutValue("level", Level);
      send(packet);
    }

    public void CreateTempRoom(String name, String des, int level, String pwd)
    {
      // None of the fields are trimmed here, unlike CreateRoom, so stray whitespace reaches the
      // server as typed. Null values are passed straight to PutValue.
      IPacket packet = new JsonPacket(CREATE_TEMP_ROOM);
      packet.PutValue("name", name);
      packet.PutValue("level", level);
      packet.PutValue("des", des);
      packet.PutValue("password", pwd);
      send(packet);
    }

    public void CreateRoom(String name, String des, String password, int Level)
    {
      IPacket packet = new JsonPacket(CREATE_ROOM);
      // Trims name, description and password, so all three must be non-null.
      packet.PutValue("name", name.Trim());
      packet.PutValue("des", des.Trim());
      packet.PutValue("password", password.Trim());
      packet.PutValue("level", Level);
      request(packet);
    }

    // 获取好友列表
    public void getFriendList()
    {
      IPacket packet = new JsonPacket(GET_FRIEND_LIST);
      request(packet);
    }

    // 好友请求
    public void sendFriendshipReqeust(int FriendId)
    {

      IPacket packet = new JsonPacket(SEND_FRIENDSHIP_REQUEST);
      packet.PutValue("playerId", FriendId);
      send(packet);
    }

    // 获取对局 列表
    public void getGameResultList(int accountId)
    {
      IPacket packet = new JsonPacket(Protocol.GET_GAME_RESULT_LIST);
      request(packet);
    }
    public void getGameResultById(String GameId)
    {
      IPacket ipacket = new JsonPacket(Protocol.GET_GAME_RESULT_BY_ID);
      // Trims the id before sending and throws on null. loadGame sends the same protocol id with
      // the id as given.
      ipacket.PutValue("gameId", GameId.Trim());
      request(ipacket);
    }

    /// <summary>
    /// 加载道具信息
    /// </summary>
    public void getGiftList()
    {
      IPacket packet = new JsonPacket(GET_GIFT_LIST);
      request(packet);
    }


    public void getOrder(int order)
    {
      IPacket packet = new JsonPacket(GET_ORDER);
      packet.PutValue("order", order);
      request(packet);
    }


    public void verifyAppStorePay(String transactionId, String code, String id)
    {
      IPacket packet = new JsonPacket(VERIFY_APP_STORE_PAY);
      // The receipt code goes under the shared Constants.CODE key, the same key the guest, Apple
      // and WeChat logins use for their codes.
      packet.PutValue(Constants.CODE, code);
      packet.PutValue("transactionId", transactionId);
      packet.PutValue("id", id);
      request(packet);
    }

    public void loadMallItemListInfo()
    {

      IPacket packet = new JsonPacket(LIST_ITEM);
      request(packet);
    }

    /**
     * 调起微信支付
     *
     * @param money 金额
     */
    public void weChatPay(int money)
    {
      IPacket packet = new JsonPacket(WE_CHAT_PAY);
      packet.PutValue("money", money);
      request(packet);
    }

    public void onTheTelephone()
    {
      IPacket ipacket = new JsonPacket(ON_THE_TELEPHONE);
      send(ipacket);
    }

    // 更换性别
    public void changeGender(int sex)
    {
      IPacket ipacket = new JsonPacket(CHANGE_GENDER);
      ipacket.PutValue("sex", sex);
      request(ipacket);
    }

    ///<summary>
    /// 请求更换称号
    ///</summary>
    public void changeTitle(String title)
    {
      IPacket jsonPacket = new JsonPacket(CHANGE_TITLE);
      jsonPacket.PutValue("title", title);
      request(jsonPacket);
    }

    public void setTag(int index, int tag)
    {
      IPacket ipacket = new JsonPacket(SET_TAG);
      ipacket.PutValue("index", index);
      ipacket.PutValue("tag", tag);
      send(ipacket);
    }

    public void getFriendshipReqeustList()
    {
      IPacket packet = new JsonPacket(GET_FRIENDSHIP_REQUEST_LIST);
      request(packet);
    }
    public void acceptFriendshipRequest(int id, int status)
    {
      IPacket packet = new JsonPacket(ACCEPT_FRIENDSHIP_REQUEST);
      packet.PutValue("id", id);
      packet.PutValue("status", status);
      request(packet);
    }

    public void deleteFriend(int id)
    {
      IPacket packet = new JsonPacket(DELETE_FRIEND);
      packet.PutValue("id", id);
      request(packet);
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    public void GetDailyTaskPrize(int type)
    {
      IPacket packet = new JsonPacket(GET_DAILY_TASK_PRIZE);
      packet.PutValue("type", type);
      request(packet);
    }

    //加载个人形象信息,用于判断是否拥有个性形象及状态
    public void loadAvatarList()
    {
      IPacket packet = new JsonPacket(LOAD_AVATAR_LIST);
      request(packet);
    }

    // 分页获取拉面馆排名信息
    public void listLeague(int count, int page)
    {
      IPacket packet = new JsonPacket(LOAD_LEAGUE_LIST);
      // Takes its arguments as (count, page) while listLeagueMember takes (page, count), though
      // both send "count" and "page" keys. Callers must match each method's own order.
      packet.PutValue("count", count);
      packet.PutValue("page", page);
      request(packet);
    }

    public void GuestLogin(String code)
    {
      IPacket packet = new JsonPacket(LOGIN_GUEST);
      // Guest login sends the device code with Config.ver, sex fixed at 0 and no "inviter" field.
      // The Apple, QQ and WeChat logins add an inviter.
      packet.PutValue(Constants.CODE, code);
      packet.PutValue("ver", Config.ver);
      packet.PutValue("sex", 0);
      // The cast cannot fail because the packet was just constructed as a JsonPacket. It is needed
      // only because checkPlatformLogin takes the concrete type.
      checkPlatformLogin((JsonPacket)packet);
      request(packet);
    }

    /// <summary>
    /// Adds a "client" field naming the running platform: iPhone gives 0, Android gives 1, and
    /// anything else gives 2, including the editor and desktop builds. Only the guest, Apple, QQ
    /// and WeChat logins call it.
    /// </summary>
    private void checkPlatformLogin(JsonPacket jsonPacket)
    {
      int plat = 2;
      switch (Application.platform)
      {
        case RuntimePlatform.IPhonePlayer:
          plat = 0;
          break;
        case RuntimePlatform.Android:
          plat = 1;
          break;
        default:
          break;
      }
      jsonPacket.PutValue("client", plat);
    }

    // 时间同步协议
    public void TimeSynchronize()
    {
      IPacket packet = new JsonPacket(TIME_SYNCHRONIZE);
      send(packet);
    }

    // 玩家语音聊天中
    public void speech()
    {
      IPacket packet = new JsonPacket(SPEECH);
      send(packet);
    }

    // 请求消息列表
    public void getNewsList()
    {
      IPacket packet = new JsonPacket(Protocol.GET_NEWS_LIST);
      request(packet);
    }
    public void AppleUserLogin(string appleUserId,string identityToken)
    {
      JsonPacket packet = new JsonPacket(LOGIN_APPLE);
      // Apple login puts the Apple user id under Constants.CODE and sends the identity token
      // alongside it, plus version, inviter and platform.
      packet.PutValue(Constants.CODE, appleUserId);
      packet.PutValue("ver", Config.ver);
      packet.PutValue("inviter", Config.INVITER);
      packet.PutValue("identityToken", identityToken);
      checkPlatformLogin(packet);
      request(packet);
    }

    public void QQLogin(String openId, string accessToken)
    {
      JsonPacket packet = new JsonPacket(LOGIN_QQ);
      // QQ login is the only login that sends both openId and accessToken from the third party
      // instead of a single code.
      packet.PutValue("openId", openId);
      packet.PutValue("accessToken", accessToken);
      packet.PutValue("ver", Config.ver);
      packet.PutValue("inviter", Config.INVITER);
      checkPlatformLogin(packet);
      request(packet);
    }

    public void WeChatLogin(String code)
    {
      JsonPacket packet = new JsonPacket(WECHAT_LOGIN);
      // WeChat login sends the authorization code under Constants.CODE along with version, inviter
      // and platform.
      packet.PutValue(Constants.CODE, code);
      packet.PutValue("ver", Config.ver);
      packet.PutValue("inviter", Config.INVITER);
      checkPlatformLogin(packet);
      request(packet);
    }

    public void MvpVote(int playerIndex)
    {
      IPacket packet = new JsonPacket(MVP_VOTE);
      packet.PutValue("index", playerIndex);
      send(packet);
    }

    public void loadMyInfo()
    {
      IPacket ipacket = new JsonPacket(LOAD_MY_INFO);
      request(ipacket);
    }

    public void loadGame(String gameId)
    {
      IPacket ipacket = new JsonPacket(Protocol.GET_GAME_RESULT_BY_ID);
      // Sends the game id without trimming, so " abc" reaches the server with its leading space.
      // getGameResultById would trim it first.
      ipacket.PutValue("gameId", gameId);
      request(ipacket);
    }

    public void loadUserInfo(int playerId)
    {
      IPacket ipacket = new JsonPacket(Protocol.GET_PLAYER_INFO);
      ipacket.PutValue("id", playerId);
      request(ipacket);
    }

    // 匹配
    public void Match(int level)
    {
      IPacket packet = new JsonPacket(MATCH);
      packet.PutValue("level", level);
      send(packet);
    }

    public void TakeOut(int playerId)
    {
      IPacket packet = new JsonPacket(Protocol.Kick_PLAYER);
      // The player is chosen by player id here, while TakeSeat and sitdown work with seat indexes.
      packet.PutValue("playerId", playerId);
      send(packet);
    }

    public void TakeSeat(int index)
    {
      IPacket ipacket = new JsonPacket(TAKE_SEAT);
      ipacket.PutValue("index", index);
      send(ipacket);
    }

    // 报错 
    public void sendError(int id, String error)
    {
      // Error reports also carry whether Loom was paused, the client version and the platform, so
      // the server can tell the circumstances of a client fault.
      IPacket iPacket = new JsonPacket(ERROR_MESSAGE);
      iPacket.PutValue("id", id);
      // The pause state is folded into the text itself as a prefix. For example, error "boom" sent
      // while paused becomes "pause:true____boom", and the same error sent otherwise becomes
      // "pause:false____boom".
      if (Loom.getInstance().pause)
      {
        iPacket.PutValue("error", "pause:true____" + error);
      }
      else
      {
        iPacket.PutValue("error", "pause:false____" + error);
      }
      iPacket.PutValue("ver", Config.ver);
      // The "plat" codes here are iPhone 1, Android 0 and anything else 2. That is a different
      // numbering from the "client" field set by checkPlatformLogin, which uses iPhone 0 and
      // Android 1.
      switch (Application.platform)
      {
        case RuntimePlatform.IPhonePlayer:
          iPacket.PutValue("plat", 1);
          break;
        case RuntimePlatform.Android:
          iPacket.PutValue("plat", 0);
          break;
        default:
          iPacket.PutValue("plat", 2);
          break;
      }
      request(iPacket);
    }


    public void giveGift(int buffId, int playerId)
    {
      IPacket packet = new JsonPacket(THROW_BUFF);
      packet.PutValue("buffId", buffId);
      packet.PutValue("playerId", playerId);
      send(packet);
    }

    public void changeRoom(int roomId)
    {
      IPacket packet = new JsonPacket(CHANGE_ROOM);
      packet.PutValue("roomId", roomId);
      send(packet);
    }

    public void LoadLeagueInfo(int accountLeagueId)
    {
      IPacket ipacket = new JsonPacket(LOAD_LEAGUE_DETAIL_INFO);
      ipacket.PutValue("league", accountLeagueId);
      request(ipacket);
    }

    /// <summary>
    /// 获取拉面馆成员列表
    /// </summary>
    public void listLeagueMember(int page, int count)
    {
      IPacket ipacket = new JsonPacket(GET_LEAGUE_MEMBER_LIST);
      // Takes (page, count) as arguments, but the fields are written as count then page. The
      // reverse argument order in listLeague must not be copied across by mistake.
      ipacket.PutValue("count", count);
      ipacket.PutValue("page", page);
      request(ipacket);
    }

    /// <summary>
    /// 拉面馆成员加入请求查看
    /// </summary>
    public void listLeagueMemberRequest()
    {
      IPacket ipacket = new JsonPacket(LOAD_LEAGUE_REQUEST_MEMBER);
      request(ipacket);
    }

    // 修改拉面馆成员等级
    public void ChangeLeagueLevel(int id, int level)
    {
      IPacket ipacket = new JsonPacket(UPDATE_LEAGUE_MEMBER_PRIVILEGE);
      ipacket.PutValue("id", id);
      ipacket.PutValue("level", level);
      request(ipacket);
    }

    public void GetOnlineGamePrize(int index)
    {
      IPacket packet = new JsonPacket(GET_ONLINE_GAME_PRIZE);
      packet.PutValue("index", index);
      request(packet);
    }

    /// <summary>
    /// 加载签到数据
    /// </summary>
    public void LoadSignInData()
    {
      IPacket packet = new JsonPacket(LOAD_SIGN_IN_DATA);
      request(packet);
    }

    /// <summary>
    /// 签到
    /// </summary>
    public void sign()
    {
      IPacket packet = new JsonPacket(SIGN);
      request(packet);
    }

    // 加载spark信息列表
    public void getPersonalInfoList(int personalMessagePageSize, int page)
    {
      IPacket packet = new JsonPacket(GET_PERSONAL_INFO_LIST);
      packet.PutValue("count", personalMessagePageSize);
      packet.PutValue("page", page);
      request(packet);
    }

    /// <summary>
    /// 发送推送Token
    /// </summary>
    /// <param name="plat">0表示token是通过apns推送生成的,1表示通过jpush获取的</param>
    /// <param name="device">token</param>
    public void sendDevice( int plat, String device)
    {
      IPacket packet = new JsonPacket(SEND_DEVICE);
      // The token string goes under "deviceToken". "plat" tells which push service produced it, as
      // the parameter docs describe.
      packet.PutValue("deviceToken", device);
      packet.PutValue("plat", plat);
      request(packet);
    }

    /// <summary>
    /// 加载流水数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="page"></param>
    /// <param name="size"></param>
    public void transformHistory(int id, int page, int size)
    {
      IPacket packet = new JsonPacket(Protocol.TRANSFORM_HISTORY);
      // The player id goes under the same "player" key that transform uses, and page and size are
      // sent for paging.
      packet.PutValue("player", id);
      packet.PutValue("page", page);
      packet.PutValue("size", size);
      request(packet);
    }

    /// <summary>
    /// 排队上船
    /// </summary>
    public void Lineup()
    {
      IPacket ipacket = new JsonPacket(LINE_UP);
      send(ipacket);
    }

    /// <summary>
    /// 下船
    /// </summary>
    public void Linedown()
    {
      IPacket ipacket = new JsonPacket(LINE_DOWN);
      send(ipacket);
    }
  }
}
