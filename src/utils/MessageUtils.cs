/*
 * Keeps a fixed table of message templates keyed by id, filled once when the single shared
 * instance is built, and produces text by formatting a chosen template with string arguments.
 * Callers get the instance through Instance() and then call getMessage.
 */
using System;
using System.Collections.Generic;

namespace com.avalon.utils {
    public class MessageUtils {
        /// <summary>
        /// Stays null until the first call to Instance(), which creates it.
        /// </summary>
        private static MessageUtils instance;
        /// <summary>
        /// Maps ids such as "mes1001" to composite format strings whose {n} placeholders are filled
        /// by getMessage.
        /// </summary>
        private Dictionary<string, string> _messagesDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Private, so the table is built only through Instance() and holds the same entries for
        /// every caller.
        /// </summary>
        private MessageUtils() {
            _messagesDictionary["mes1001"] = "{0}进入房间";
            _messagesDictionary["mes1002"] = "{0}离开房间";
            _messagesDictionary["mes1003"] = "游戏即将开始，请各位玩家做好准备";
            _messagesDictionary["mes1004"] = "{0}号为本队队长";
            _messagesDictionary["mes1005"] = "请本队玩家出征";
            _messagesDictionary["mes1006"] = "{0}号玩家发言";
            _messagesDictionary["mes1007"] = "玩家{0}发言";
            _messagesDictionary["mes1008"] = "出征队伍被驳回，{0}玩家反对，{1}玩家赞成";
            _messagesDictionary["mes1009"] = "出征失败，{0}个阻止，{1}个出征";
            _messagesDictionary["mes1010"] = "刺客请下刀";
            _messagesDictionary["mes1011"] = "{0}号被刺杀";
            _messagesDictionary["mes1012"] = "游戏结束,{0}";
            _messagesDictionary["mes1013"] = "本轮出征队伍{0}号,请投票表决";
            _messagesDictionary["mes1014"] = "出征队伍通过，{0}玩家反对，{1}玩家赞成";
            // Passes its first argument through unchanged as the whole message.
            _messagesDictionary["mes1015"] = "{0}";
            _messagesDictionary["mes1016"] = "出征成功,{0}个阻止，{1}个出征";
            _messagesDictionary["mes1017"] = "请{0}号湖中仙女查验玩家";
            _messagesDictionary["mes1018"] = "湖中仙女查验了{0}号玩家,{1}号玩家成为下一位湖中仙女";
            _messagesDictionary["mes1019"] = "{0}号玩家{1}掀刀";
            _messagesDictionary["mes1020"] = "投票结束,{0}号玩家获得本局mvp";
            _messagesDictionary["mes1021"] = "{0}号玩家使用了延麦功能，增加了发言时间";
            _messagesDictionary["mes1022"] = "队长请选择出征队员";
            _messagesDictionary["mes1023"] = "本轮出征队伍{0}号";
            _messagesDictionary["mes1024"] = "{0}号玩家被托管";
            _messagesDictionary["mes1025"] = "请选择{0}名出征队员";
            _messagesDictionary["mes1026"] = "{0}号玩家将MVP投给{1}号玩家";
            _messagesDictionary["mes1027"] = "{0}号同伴请求掀刀";
            _messagesDictionary["mes1028"] = "投票结束,本局无人获得MVP";
            _messagesDictionary["mes1029"] = "{0}请{1}离开房间";
            _messagesDictionary["mes1030"] = "{0}被{1}抱上树";
            // Needs six arguments, {0} through {5}, more than any other template here.
            _messagesDictionary["mes1031"] = "{0}送{1}给{2},{3}魅力{4}，钻石+{5}";
            _messagesDictionary["mes1032"] = "{0}房间已有{1}人上座，正火热开局中";
            _messagesDictionary["mes1033"] = "《掌上阿瓦隆》玩家\"{0}\"邀请您来{1}房间游戏";
            _messagesDictionary["mes1034"] = "《掌上阿瓦隆》带您开启一场智慧和情商的比拼盛宴。";
        }
        public static MessageUtils Instance() {
            if (instance == null) {
                instance = new MessageUtils();
            }

            return instance;
        }

        /// <summary>
        /// An unknown id throws KeyNotFoundException, and too few args throws FormatException,
        /// while extra args are ignored. For example, getMessage("mes1009", "2", "3") puts "2" into
        /// {0} and "3" into {1}.
        /// </summary>
        public string getMessage(string id, params string[] args) {
            return String.Format(_messagesDictionary[id], args);
        }
    }
}
