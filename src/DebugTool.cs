/*
 * Writes debug text files under Application.dataPath, and also keeps a small in-memory line
 * buffer. DebugTool's Awake fills LogPath with eight file paths. Start, when isOpenLog is set,
 * copies the inspector toggles into static flags and truncates every file with a header line. Each
 * static Log* method checks one of those flags, increments the shared battleLine counter and
 * appends to the file at a fixed index, either through WriteFile or with its own StreamWriter. The
 * flags stay false until a DebugTool with isOpenLog has started, so the gated methods write
 * nothing before then; the LogSomeThing overloads check no flag. OutLog's static Log joins its
 * arguments into a line and keeps only recent lines.
 */
using UnityEngine;
using System;
using System.IO;
using selvavel.proto.message;
using System.Collections.Generic;
using System.Text;
using System.Reflection;


public class DebugTool : MonoBehaviour
{
    /// <summary>
    /// Inspector toggles; they take effect only through Start, which copies them once into the
    /// static flags below.
    /// </summary>
    public bool isOpenLog;
    public bool isNormalLog;
    public bool isBatttleDetailLog;
    public bool isBattleLog;
    public bool isDamageLog;
    public bool isNavLog;
    private int selectIndex = 0;
    /// <summary>
    /// Static gates read by the static log methods; they start false, so every gated call returns
    /// at once until Start has copied the toggles.
    /// </summary>
    private static bool _isNormalLog = false;
    private static bool _isBattleLog = false;
    private static bool _isBattleDetailLog = false;
    private static bool _isBattleDamageLog = false;
    private static bool _isNavLog = false;

    /// <summary>
    /// Indexes used below: 0 damage, 1 Log, 2 battle request/response messages, 3 battle and state,
    /// 4 results, 5 errors, 6 nav, 7 LogSomeThing. The entries are null until Awake replaces the
    /// array.
    /// </summary>
    private static string[] LogPath = new string[8];
    /// <summary>
    /// Base time for the elapsed seconds printed by LogState; LogBattle with isStart and the first
    /// call of LogBySecond reset it.
    /// </summary>
    private static float startTime = 0;
    /// <summary>
    /// Game time of the last stat dump done by LogBySecond.
    /// </summary>
    private static float waitTime = 0;
    
    /// <summary>
    /// A single counter shared by every file, incremented before each entry, so numbers in one file
    /// skip the values used by other files. Only the first entry of the session sees 1: if
    /// LogDamage runs first, a later LogMsgReq sees 2 and appends instead of truncating.
    /// </summary>
    private static int battleLine = 0;

    void Awake()
    {
        LogPath = new string[] { 
                    Application.dataPath + @"/LogDamage.txt",
                    Application.dataPath + @"/LogModelAction.txt",
                    Application.dataPath + @"/LogBattleMsg.txt",
                    Application.dataPath + @"/BattleDataLog.txt",
                    Application.dataPath + @"/ResultLog.txt",
                    Application.dataPath + @"/ErrorLog.txt",
                    Application.dataPath + @"/NavLog.txt",
                     Application.dataPath + @"/Some.txt",
        };
    }

    void Start()
    {
        // Returning early leaves all static flags false and the files untouched.
        if (!isOpenLog)
        {
            return;
        }
        _isNormalLog = isNormalLog;
        _isBattleDetailLog = isBatttleDetailLog;
        _isBattleLog = isBattleLog;
        _isBattleDamageLog = isDamageLog;
        _isNavLog = isNavLog;

        // Each of the eight files is recreated with a creation-time header, so every run begins
        // with empty logs.
        foreach(var pah in LogPath)
        {
            CreateFile(pah, "创建时间 == " + System.DateTime.Now.ToString());
        }
    }

    private void CreateFile(string path, string info)
    {
        StreamWriter sw;
        FileInfo fi = new FileInfo(path);
        // FileInfo.CreateText overwrites an existing file, and that truncation is what clears the
        // previous run.
        sw = fi.CreateText();
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// Creates the file if it is missing, otherwise appends. Each entry is written as a line "N: "
    /// followed by info on its own line, and N is also echoed to the Unity console.
    /// </summary>
    private static void WriteFile(string path, string info)
    {
        StreamWriter sw;
        FileInfo fi = new FileInfo(path);
        string battleLIneTx = battleLine + ": ";
        if (!fi.Exists)
        {
            sw = fi.CreateText();
            sw.WriteLine(battleLIneTx);
            sw.WriteLine(info);
            Debug.Log(battleLine.ToString());
            sw.Close();
            sw.Dispose();
        }
        else
        {
            Debug.Log(battleLine.ToString());
            // The using block disposes the append writer even if a write throws.
            using (sw = fi.AppendText())
            {
                sw.WriteLine(battleLIneTx);
                sw.WriteLine(info);
                sw.Close();
            }
        }
    }

    public static void LogSomeThing(string info)
    {
        // This overload checks no flag, so it writes whenever called once Awake has filled
        // LogPath.
        battleLine = battleLine + 1;
        string path = LogPath[7];
        WriteFile(path, info);
    }

    /// <summary>
    /// Dumps every public field of tClass as name, field signature and value. A null field value
    /// is written as an empty string, and a null tClass throws at GetType.
    /// </summary>
    public static void LogSomeThing<T>(string info, T tClass)
    {
        battleLine = battleLine + 1;
        string path = LogPath[7];
        Type tType = tClass.GetType();
        string newInfo = string.Empty;
        foreach (FieldInfo f in tType.GetFields())
        {
            string fName = f.Name;
            string fValue = Convert.ToString(f.GetValue(tClass));
            // Every public field is appended on the same line, separated by four spaces, with the
            // FieldInfo text placed between the name and the value.
            newInfo += fName + " " + f + " value== " + fValue + "    ";
        }
        WriteFile(path, info + "\n " + newInfo);
    }

    public static void LogNav(string info)
    {
        if (!_isNavLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[6];
        WriteFile(path, info);
    }

    /// <summary>
    /// 记录一行伤害计算
    /// </summary>
    /// <param name="info"></param>
    public static void LogDamage(string info)
    {
        // Gated by isDamageLog through the static copy, and writes to file 0.
        if (!_isBattleDamageLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[0];
        WriteFile(path, info);
    }


    /// <summary>
    /// 记录一般信息
    /// </summary>
    /// <param name="info"></param>
    public static void Log(string info)
    {
        if (!_isNormalLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[1];
        WriteFile(path, info);
    }


    public static void LogMsgReq(ReqLadderAttackMsg attMsg)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[2];
        StreamWriter sw;
        // The file is truncated with a header only when this is the session's first entry overall;
        // in every other case the writer appends.
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info = "创建时间 == " + System.DateTime.Now.ToString();
            sw.WriteLine(info);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }

        string battleLIneTx = battleLine + ": ";
        sw.WriteLine(battleLIneTx);
        // The request fields and the current user's uuID go on one line, prefixed again by the
        // counter.
        string newInfo = string.Format("  req atcId== {0}  defList  {1}    skillId == {2}   atcType == {3}    aimPlayerId ==  {4}   aimPlayerId == {5}  myUid ==  {6}", attMsg.atcId, GetDeflist(attMsg.defId), attMsg.skillId, attMsg.atcType, attMsg.aimPlayerId, attMsg.aimPlayerId, GameManager.uInfo.uuID);
        sw.WriteLine(battleLine.ToString() + "   " + newInfo);
        Debug.Log(battleLine.ToString());
        // Close is called explicitly because the writer is not wrapped in a using block.
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Same steps as LogMsgReq, logging the unit id, X/Y position and aimId of a move message to
    /// file 2.
    /// </summary>
    public static void LogMsgMoveReq(MoveMsg attMsg)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[2];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info = "创建时间 == " + System.DateTime.Now.ToString();
            sw.WriteLine(info);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }

        string battleLIneTx = battleLine + ": ";
        sw.WriteLine(battleLIneTx);
        string newInfo = string.Format("  move req uId== {0}  x  {1}    y == {2}   aimId == {3}  ", attMsg.uId, attMsg.X, attMsg.Y, attMsg.aimId);
        sw.WriteLine(battleLine.ToString() + "   " + newInfo);
        sw.Flush();
        sw.Close();
    }

    public static void LogMsgRes(ResLadderAttackMsg attMsg)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[2];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info = "创建时间 == " + System.DateTime.Now.ToString();
            sw.WriteLine(info);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }
        string battleLIneTx = battleLine + ": ";
        sw.WriteLine(battleLIneTx);
        // The response line reads the defender ids from defList through the DefPlayer overload of
        // GetDeflist.
        string newInfo = string.Format("  res  atcId == {0}   skillId ==   {1}   atcType ==  {2}   atcHp == {3}    myUid ==  {4}    defList  {5}", attMsg.atcId, attMsg.skillId, attMsg.type, attMsg.atcNowHP, GameManager.uInfo.uuID, GetDeflist(attMsg.defList));
        sw.WriteLine(string.Format("{0}   {1} ", battleLine.ToString(), newInfo));
        sw.Flush();
        sw.Close();
    }

    public static void LogMsgMoveRes(MoveMsg attMsg)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[2];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info = "创建时间 == " + System.DateTime.Now.ToString();
            sw.WriteLine(info);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }

        string battleLIneTx = battleLine + ": ";
        sw.WriteLine(battleLIneTx);
        string newInfo = string.Format("  move res uId== {0}  x  {1}    y == {2}   aimId == {3}  ", attMsg.uId, attMsg.X, attMsg.Y, attMsg.aimId);
        sw.WriteLine(battleLine.ToString() + "   " + newInfo);
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Writes a removal entry for the given id to the battle message file, under the same
    /// truncate-or-append rule.
    /// </summary>
    public static void LogMsgStep(int stepId)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;
        string path = LogPath[2];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info = "创建时间 == " + System.DateTime.Now.ToString();
            sw.WriteLine(info);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }

        string battleLIneTx = battleLine + ": ";

        sw.WriteLine(battleLIneTx);

        string newInfo = "remove   atcId == " + stepId;

        sw.WriteLine(battleLine.ToString() + "   " + newInfo);
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Joins the ids with two spaces before each one: [5, 7] gives "  5  7", and an empty list
    /// gives "".
    /// </summary>
    private static string GetDeflist(List<long> tList)
    {
        string info = string.Empty;
        foreach (long lon in tList)
        {
            info += "  " + lon;
        }
        return info;
    }
    /// <summary>
    /// Same output as the long overload, but reads defId from each DefPlayer.
    /// </summary>
    private static string GetDeflist(List<DefPlayer> tList)
    {
        string info = string.Empty;
        foreach (DefPlayer lon in tList)
        {
            info += "  " + lon.defId;
        }
        return info;
    }

    public static void LogBattle(string info, bool isStart = false)
    {

        if (!_isBattleLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[3];
        
        if (isStart)
        {
            // A start call resets the base time, so LogState's elapsed seconds count from this
            // point.
            startTime = Time.time;
        }
        WriteFile(path, info);
    }

    /// <summary>
    /// Builds one line of the 17 combat stats as label=value pairs, in a fixed order.
    /// </summary>
    public static string GetControllInfo(Attribute statusCal)
    {
        return " 攻击=" +  statusCal.attact
        + "  生命=" +  statusCal.life
        + "  护甲=" +  statusCal.armor
        + "  护甲穿透=" +  statusCal.arp
        + "  命中=" +  statusCal.hit
        + "  闪避=" +  statusCal.dodge
        + "  暴击=" +  statusCal.critical
        + "  格挡=" +  statusCal.parry
        + "  攻击速度=" +  statusCal.attackFreq
        + "  暴击伤害=" +  statusCal.criticalHurt
        + "  韧性=" +  statusCal.tenacity
        + "  生命窃取=" +  statusCal.filchLife
        + "  伤害反弹=" +  statusCal.reflectHurt
        + "  伤害吸收=" +  statusCal.assimilateHurt
        + "  攻击距离=" +  statusCal.attactDis
        + "  移动速度=" +  statusCal.moveSpeed
        + "  伤害减免=" +  statusCal.reduceHurt;
    }

    /// <summary>
    /// Meant to be called repeatedly, it dumps every hero's and enemy's stats at most once per game
    /// second. With isFirst, waitTime is set one second back so the first call dumps at once: at
    /// Time.time 10, waitTime becomes 9, 10-9=1 passes, and then the next dump happens at 11.
    /// </summary>
    public static void LogBySecond(bool isFirst)
    {
        if (isFirst)
        {
            startTime = Time.time;
            waitTime = Time.time - 1.0f;
        }
        if (Time.time - waitTime >= 1)
        {
            int index = 0;
            int tCount = BattleManager.instrance.heros.Count;
            for (int i = 0; i < tCount; i++)
            {
                var tCon = BattleManager.instrance.heros[i].GetComponent<Controller>();
                // Only the first hero gets isN true, which puts a blank line in front of each
                // dump. index keeps counting into the enemy loop.
                LogState("自己的英雄   " + tCon.name + GetControllInfo(tCon.status.statusCal), index == 0 ? true : false);
                index++;
            }
            tCount = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < tCount; i++)
            {
                var tCon = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                // When there are no heroes, index is still 0 at the first enemy, so that entry
                // logs "\n" instead of the enemy's stats.
                LogState(index == 0 ? "\n" : "敌方的英雄   " + tCon.name + GetControllInfo(tCon.status.statusCal), index == 0 ? true : false);
                index++;
            }
            waitTime = Time.time;
        }
    }
    public static void LogBattleResult(string info)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        // Results go to file 4, with a header that is written only if this is the session's first
        // entry.
        string path = LogPath[4];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info1 = "日志文件创建的时间  " + System.DateTime.Now.ToString();
            sw.WriteLine(info1);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }
        StringBuilder tSt = new StringBuilder();
        // Unlike LogState, this stamps the entry with wall-clock time rather than elapsed game
        // time.
        tSt.Append(battleLine).Append("   战斗时间 ==  ").Append(System.DateTime.Now.ToString());
        sw.WriteLine(tSt);
        sw.WriteLine(info);
        Debug.Log(battleLine);
        sw.Flush();
        sw.Close();
    }

    public static void LogBattleError(string info)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[5];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info1 = "日志文件创建的时间  " + System.DateTime.Now.ToString();
            sw.WriteLine(info1);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }
        StringBuilder tSt = new StringBuilder();
        tSt.Append(battleLine).Append("   战斗时间 ==  ").Append(System.DateTime.Now.ToString());
        sw.WriteLine(tSt);
        sw.WriteLine(info);
        sw.Flush();
        sw.Close();
    }


    public static void LogBattleMsg(string info)
    {
        if (!_isBattleDetailLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[2];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info1 = "日志文件创建的时间  " + System.DateTime.Now.ToString();
            sw.WriteLine(info1);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }
        StringBuilder tSt = new StringBuilder();
        tSt.Append(battleLine).Append("   战斗时间 ==  ").Append(System.DateTime.Now.ToString());
        sw.WriteLine(tSt);
        sw.WriteLine(info);
        sw.Flush();
        sw.Close();
        Debug.Log(battleLine);
    }

    /// <summary>
    /// Writes to the battle file only when isBattleLog was enabled; each entry carries the game
    /// seconds since startTime, followed by info.
    /// </summary>
    private static void LogState(string info, bool isN)
    {
        if (!_isBattleLog)
        {
            return;
        }
        battleLine = battleLine + 1;

        string path = LogPath[3];
        StreamWriter sw;
        if (battleLine == 1)
        {
            sw = new StreamWriter(path, false);
            string info1 = "日志文件创建的时间  " + System.DateTime.Now.ToString();
            sw.WriteLine(info1);
        }
        else
        {
            sw = new StreamWriter(path, true);
        }
        // WriteLine("\n") produces an empty line that separates one dump from the next.
        if (isN)
            sw.WriteLine("\n");

        string info2 = battleLine + ":    战斗时间 ==  " + (Time.time - startTime);

        sw.WriteLine(info2);
        sw.WriteLine(info);
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Among enemies whose status.status.attactDis is over 3, whose nav is disabled and which are
    /// not obj, finds the one at position selectIndex and lowers its allowAttackDistabce by 2.
    /// selectIndex grows by one on every call, so each call moves on to the next candidate; when no
    /// candidate matches, nothing changes.
    /// </summary>
    void FindRandom(GameObject obj)
    {
        int index = 0;
        int tCount = BattleManager.instrance.enemys.Count;
        for (int i = 0; i < tCount; i++)
        {
            var tCon = BattleManager.instrance.enemys[i].GetComponent<Controller>();
            if (tCon.status.status.attactDis > 3.0f)
            {
                if (tCon.nav.enabled == false && tCon.gameObject != obj)
                {
                    if (index == selectIndex)
                    {
                        tCon.allowAttackDistabce -= 2;
                        break;
                    }
                    index++;
                }
            }
        }
        selectIndex++;
        // Invoke looks Open up by name, so the string must change together with the method name.
        Invoke("Open", 0.3f);
    }

    void Open()
    {

    }
}

/// <summary>
/// Keeps logged text in static lists shared by all instances.
/// </summary>
public class OutLog : MonoBehaviour
{
    /// <summary>
    /// Recent lines from Log; the size check below keeps it at no more than 21 entries.
    /// </summary>
    private static List<string> mLines = new List<string>();

    private static List<string> mWriteTxt = new List<string>();

    private string outpath;
    void Start()
    {
    }


    /// <summary>
    /// Keeps only the message text and discards the stack trace and log type.
    /// </summary>
    public void HandleLog(string logString, string stackTrace, LogType type)
    {
        mWriteTxt.Add(logString);
    }

    /// <summary>
    /// Joins the arguments with ", ", for example (1, "a") gives "1, a". A null argument throws on
    /// ToString, and no arguments gives an empty line.
    /// </summary>
    public static void Log(params object[] objs)
    {
        string text = string.Empty;

        for (int i = 0; i < objs.Length; ++i)
        {
            if (i == 0)
            {
                text += objs[i].ToString();
            }
            else
            {
                text += ", " + objs[i].ToString();
            }
        }

        if (Application.isPlaying)
        {
            // When the count is over 20, the oldest line is removed before the new one is added,
            // so the list stays at 21 lines at most; when not playing, nothing is stored.
            if (mLines.Count > 20)
                mLines.RemoveAt(0);
            mLines.Add(text);
        }
    }

}
