/*
 * Defines a chat message record with JSON conversion, and a singleton history that keeps only
 * world and voice messages without duplicates. Messages count as equal when id and sender match,
 * and ChatMgr.Add relies on that rule to drop repeats.
 */
using System.Collections.Generic;
using Util;
using LitJson;

namespace Model.Vos
{
    public class ChatVo
    {
        public string id;       //本条消息id
        public string data;     //内容
        public ChatType chatType;
        public string fromUid;  //发送者
        public string toUid;    //接受者
        public uint time;       //time_java(10位)
        public bool hasRead;    //是否已读
        public ChatVo()
        {

        }
        public ChatVo(string _data, ChatType type, string toUid = "")
        {
            // The id comes from the current time value, and locally built messages carry an empty
            // sender.
            id = Tool.GetTime().ToString();
            data = _data;
            chatType = type;
            this.toUid = toUid;
            fromUid = string.Empty;
        }
        public static ChatVo fromJson(string json)
        {
            ChatVo vo = null;
            // Any parse error is swallowed here, so callers must handle a null result.
            try
            {
                vo = JsonMapper.ToObject<ChatVo>(json);
            }
            catch
            {
                
            }
            return vo;
        }
        override public bool Equals(object obj)
        {
            ChatVo temp = obj as ChatVo;
            if(temp == null)
            {
                return false;
            }
            //id和发送者一样看作相等
            return temp.id == this.id && this.fromUid == temp.fromUid;
        }
        override public int GetHashCode()
        {
            return base.GetHashCode();
        }
        override public string ToString()
        {
            // Serializes the public fields through LitJson, the same mapper fromJson reads with.
            return JsonMapper.ToJson(this);
        }
    }
    class ChatMgr
    {
        private static ChatMgr ins;
        internal List<ChatVo> History
        {
            get
            {
                return history;
            }

            set
            {
                history = value;
            }
        }
        private ChatMgr()
        {
            History = new List<ChatVo>();
        }
        public static ChatMgr Instance
        {
            get
            {
                if (ins == null)
                {
                    return ins =  new ChatMgr();
                }
                return ins;
            }
        }

        private List<ChatVo> history;

        public void Add(ChatVo vo)
        {
            // Messages of other chat types are ignored without notice.
            if (vo.chatType != ChatType.World && vo.chatType != ChatType.Voice) //只能接收世界和语音
            {
                return;
            }
            // A linear scan, so each add costs time proportional to the history size. For example,
            // a second message with id "123" and the same fromUid is dropped even if its text
            // differs.
            for (int i = 0; i < History.Count; i++)
            {
                ChatVo temp = History[i];
                if (temp.Equals(vo))
                {
                    return; //重复数据过滤掉
                }
            }
            History.Add(vo);
        }
        public void Clear()
        {
            History.Clear();
        }
    }
}
