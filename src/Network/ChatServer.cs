/*
 * Sends chat messages and requests chat lists by posting JSON parameters to the ChatSend and
 * ChatList endpoints under _Address. Before each post, the caller's callback is registered through
 * RegisterBrocastData under the handler's name.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Network
{
    public class ChatServer : ServerBase
    {
        public ChatServer()
            : base()
        { }

        public void ChatSend(string nick_name, string text, int type, int channel, string guild_idx, string from, string to, System.Action<string> action)
        {
            // Each send carries a count of 1.
            int count = 1;

            RegisterBrocastData("OnChatSend", action);

            JObject send_para = new JObject();
            send_para.Add("nick_name", nick_name);
            send_para.Add("text", text);
            send_para.Add("type", type);
            send_para.Add("channel", channel);
            send_para.Add("guild_idx", guild_idx);
            send_para.Add("from", from);
            send_para.Add("to", to);
            send_para.Add("count", count);

            Post(_Address + "/ChatSend", new HTTPControl.Data(PARAMS, send_para), OnChatSend, false, true);
        }

        public void ChatList(int type, int channel, string guild_idx, string from, string to, System.Action<string> action, bool debugOn = false)
        {
            StartChatListUpdateTime();

            RegisterBrocastData("OnChatList", action);

            JObject send_para = new JObject();
            send_para.Add("type", type);
            send_para.Add("channel", channel);
            send_para.Add("guild_idx", guild_idx);
            send_para.Add("from", from);
            send_para.Add("to", to);

            // debugOn fills the last Post argument, which ChatSend sets to true.
            Post(_Address + "/ChatList", new HTTPControl.Data(PARAMS, send_para), OnChatList, false, debugOn);
        }

        /// <summary>
        /// Left empty, so this server adds no behavior in this hook.
        /// </summary>
        protected override void OnErrorNotice()
        {
        }
    }
}
