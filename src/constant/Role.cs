namespace com.avalon.constant
{
    /// <summary>
    /// Role ids as the server sends them: 0 none (TagActionItemExt sends 0 for no tag), 1 to 8 in
    /// the order of SelectRoleCommander's job names, then the partial views. The Chinese members,
    /// used only in Config.roles, are other names of the eight character roles: the pools of 5 to 8
    /// players follow the card order of SelectRoleDialogMediator (MERLIN, PERCIVAL, LOYAL, MORGANA,
    /// ASSASSIN, MORDRED, OBERON, HENCHMEN), and the pools of 9 and 10 add the two roles a game
    /// repeats (LOYAL, HENCHMEN).
    /// </summary>
    public enum Role
    {
        NONE = 0,
        MERLIN = 1,
        MORDRED = 2,
        MORGANA = 3,
        OBERON = 4,
        PERCIVAL = 5,
        ASSASSIN = 6,
        LOYAL = 7,
        HENCHMEN = 8,
        MERLIN_OR_MORGANA = 9, // not fixed by the code
        RED = 10, // not fixed by the code
        BLUE = 11, // not fixed by the code
        AUDIENCE = 2, // the system sender's Player.Type (PlayerType.System, Player.SYSTEM_PLAYER_ID); only ever cast to int, so sharing MORDRED's number is harmless

        森林智者 = MERLIN,
        圣晶守护者 = PERCIVAL,
        暗魔法师 = LOYAL,
        魔典守护者 = MORGANA,
        森林刺客 = ASSASSIN,
        森林暗使 = MORDRED,
        森林使者 = OBERON,
        森林啄木鸟 = HENCHMEN,
        森林魔女 = LOYAL,
        森林致死雨 = HENCHMEN
    }
}
