/*
 * Tracks the local user's state and the in-meeting user and device lists through one lazily
 * created singleton. The lists start null; AddRoomUser creates listUsers on its first add, and the
 * lookups treat a null list as no match. Lookups scan linearly by id, by mark or by index and
 * return the match through a ref parameter with a bool success flag. SetOnlineState and
 * SetVideoMuteState find a user and change it only when the state differs. The video path also
 * mutes or unmutes the local camera through NemoSdkManager when the mark equals the meeting's
 * current mark. The getters return the stored list references, not copies.
 */
using System;
using System.Collections.Generic;
using SelriLia.Meeting;
using SelriLia.Platform.Nemo;

namespace SelriLia.User
{
    /// <summary>
    /// 用户管理类
    /// </summary>
    internal partial class UserManager
    {
        /// <summary>
        /// volatile makes a thread that reads _instance outside the lock see a fully constructed
        /// object.
        /// </summary>
        private static volatile UserManager _instance;                  //单例
        private static readonly object _lockHelper = new object();      //静态锁

        private int currentShowOrder = 0;                               //标识当前连麦用户
        private string currentUserId = "";                              //当前用户id
        private string currentUserMark = "";                            //当前用户mark
        private string currentUserTitle = "";                           //当前用户角色
        private string currentUserName = "";                            //当前用户名称
        private bool ismeetingShield = false;                           //是否屏蔽用户
        private bool isVideoMute = false;                               //自己是否视频静音
        private bool isVoiceMute = false;                               //自己是否音频静音

        /// <summary>
        /// Stays null until AddRoomUser runs; GetUserCount and the lookup methods check for null
        /// before touching it.
        /// </summary>
        public List<RoomUser> listUsers = null;                         //与会人员列表
        public List<Device> listDevices = null;                         //设备列表
        public int currentUserTitleNumber { get; set; } = 3;

        //是否屏蔽用户
        public bool IsmeetingShield
        {
            get { return ismeetingShield; }
            set { ismeetingShield = value; }
        }

        //获取用户管理类的唯一实例
        public static UserManager GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // instances.
            if (null == _instance)
            {
                lock (_lockHelper)
                {
                    if (null == _instance)
                    {
                        _instance = new UserManager();
                    }
                }
            }

            return _instance;
        }

        //设置用户在线状态
        public void SetOnlineState(string userId, bool isOnline)
        {
            RoomUser roomUser = null;
            // Returns early when the user is missing or already in the requested state;
            // short-circuit evaluation keeps roomUser from being read when the lookup failed.
            if (GetRoomUser(userId, ref roomUser) == false || roomUser.IsConnected == isOnline)
            {
                return;
            }
            roomUser.IsConnected = isOnline;
        }
        
        //设置视频静音状态
        public void SetVideoMuteState(string mark, bool state)
        {
            // 设置视频静音时
            if (string.Equals(mark, MeetingInfoManager.GetInstance().mtgInfo?.currentMark))
            {
                // The own camera is muted or unmuted to match.
                isVideoMute = state;
                // This runs even when the user list has no entry for the mark, because it happens
                // before the lookup below.
                NemoSdkManager.GetInstance().SetVideoMute(state);
            }

            // 自动控制录像按钮
            RoomUser roomUser = null;
            // A mark that is not in the list, or a user already in this state, leaves the list
            // unchanged; the local flag and camera were already updated above.
            if (GetRoomUserByMark(mark, ref roomUser) == false || roomUser.IsVideoMute == state)
            {
                return;
            }

            roomUser.IsVideoMute = state;
        }

        //设置设备列表
        public void SetDeviceList(List<Device> devices)
        {
            // Stores the caller's list reference, so the caller's later changes show here; passing
            // null clears it.
            listDevices = devices;
        }

        //获取当前用户列表
        public List<RoomUser> GetUserList()
        {
            // Returns the live list, which is null until the first user is added.
            return listUsers;
        }

        //获取当前设备列表
        public List<Device> GetDeviceList()
        {
            return listDevices;
        }

        //获取当前用户的ID
        public string GetCurrentUserId()
        {
            return currentUserId;
        }

        //获取当前用户的mark
        public string GetCurrentUserMark()
        {
            return currentUserMark;
        }

        //获取当前用户的名称
        public string GetCurrentUserName()
        {
            return currentUserName;
        }

        //获取当前用户视频静音状态
        public bool GetCurrentIsVideoMute()
        {
            return isVideoMute;
        }

        //获取当前用户音频静音状态
        public bool GetCurrentIsVoiceMute()
        {
            return isVoiceMute;
        }

        //获取当前连麦人员
        public int GetCurrentShowOrder()
        {
            return currentShowOrder;
        }

        //获取当前用户角色
        public string GetCurrentUserTitle()
        {
            return currentUserTitle;
        }

        //添加一个会议中用户
        public bool AddRoomUser(RoomUser user)
        {
            // The list is created on the first add; duplicates are not checked, so adding the same
            // user twice produces two entries.
            if (null == listUsers)
            {
                listUsers = new List<RoomUser>();
            }
            listUsers.Add(user);

            // Always true, so a caller cannot detect a failure from the result.
            return true;
        }

        //获取会议中指定用户
        public bool GetRoomUser(String UserId, ref RoomUser roomUser)
        {
            bool ret = false;
            if (null == listUsers)
            {
                return ret;
            }
            // With duplicate ids, the first entry in list order wins because of the break.
            for (int i = 0; i < listUsers.Count; i++)
            {
                // The stored id is the receiver of Equals, so an entry with a null id
                // throws here.
                if (listUsers[i].id.Equals(UserId))
                {
                    roomUser = listUsers[i];
                    ret = true;
                    break;
                }
            }

            // On false, roomUser keeps whatever value the caller passed in.
            return ret;
        }

        //获取会议中指定角色用户
        public bool GetRoomUserByMark(String mark, ref RoomUser roomUser)
        {
            bool ret = false;
            if (null == listUsers)
            {
                return ret;
            }
            // As in the id search, an entry whose mark is null throws, and the first matching
            // entry wins.
            for (int i = 0; i < listUsers.Count; i++)
            {
                // Matching is done on mark, which is the same mark that SetVideoMuteState passes in.
                if (listUsers[i].mark.Equals(mark))
                {
                    roomUser = listUsers[i];
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        //获取会议指定序列号中用户
        public bool GetRoomUser(int index, ref RoomUser roomUser)
        {
            if (null == listUsers)
            {
                return false;
            }
            // There is no bounds check, so an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException from the list indexer.
            roomUser = listUsers[index];
            return true;
        }

        //将用户ID转化为用户昵称
        public string ConvertUserId2UserDisName(string userId)
        {
            string disName = "";

            // Returns an empty string when no user matches or none has been added yet.
            if (null == listUsers)
            {
                return disName;
            }
            for (int i = 0; i < this.listUsers.Count; i++)
            {
                // Uses == rather than Equals, so null ids compare without throwing; with two users
                // sharing id "a", the first one's name is returned.
                if (this.listUsers[i].id == userId)
                {
                    disName = this.listUsers[i].name;
                    break;
                }
            }

            return disName;
        }

        //获取会议中用户数量
        public int GetUserCount()
        {
            // 0 while no user has been added yet (listUsers is still null).
            return null == listUsers ? 0 : listUsers.Count;
        }

        //判断用户是否有文档转换权限
        public bool isAttestor(string title, string name)
        {
            // A null title or name throws, since each is the receiver of Equals; a match on either
            // room attribute is enough to return true.
            bool isAttestor = false;
            // 转换权限告知端
            if (title.Equals(RoomInfo.GetInstance().GetAttributeInfo("RoomTishi1")) || name.Equals(RoomInfo.GetInstance().GetAttributeInfo("RoomZhixing")))
            {
                isAttestor = true;
            }
            return isAttestor;
        }
    }
}
