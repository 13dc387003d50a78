/*
 * Scrolls a holder object horizontally so a chosen map checkpoint comes into view. When enabled it
 * picks the checkpoint object: the last played one when PlayerProgression records both a nonzero
 * last episode and a nonzero last checkpoint, or otherwise the last unlocked checkpoint among
 * active episode objects. ShowTargetPoint then records the start time, the start X and a clamped
 * target X, and Update eases the holder between the two X values each frame. TargetIndex makes the
 * same branch choice but returns a flat 0-based checkpoint index across episodes.
 */
using UnityEngine;
using Enums;

public class TVMapScroll : MonoBehaviour
{
    /// <summary>
    /// Multiplies elapsed seconds in Update, so the ease reaches its end after 1 / 2 = 0.5 seconds.
    /// </summary>
    private const float DURATION_TIME = 2f;
    /// <summary>
    /// Lower bound for the holder's target X; ShowTargetPoint clamps the target into the range -100
    /// to 0.
    /// </summary>
    private const float START_X = -100f;
    //动态盒体
    public GameObject Holder;
    /// <summary>
    /// 目标标签物体
    /// </summary>
    GameObject Target;
    #region 水平滚动
    // 上一个动画开始的时间
    private float lastSilderTime;
    // 上个动态盒体的X轴位置
    private float lastSilderX;
    // 新动态盒体的X轴位置
    private float TargetX;
    #endregion
    #region 动画
    // 动画进度
    private float animTime;
    #endregion
    private void OnEnable()
    {
        // The target must be chosen and ShowTargetPoint called here, because Update reads
        // lastSilderTime, lastSilderX and TargetX, which are set there.
        Target = TargetCheckPoint();
        ShowTargetPoint(Target);
    }
    private void Update()
    {
        // Progress grows at twice real time since the animation start. For example, 0.25 s after
        // ShowTargetPoint animTime is 0.5 and SmoothStep puts the holder halfway between the two X
        // values.
        animTime = DURATION_TIME * (Time.time - lastSilderTime);
        //动态盒体的位置
        // The first frame past 1 still runs, so the holder lands on the target.
        if (animTime - DURATION_TIME * Time.deltaTime < 1)
        {
            // Only X changes and Y is kept; the two-argument Vector3 constructor sets Z to 0.
            // SmoothStep clamps its third argument to 0..1, so overshooting progress still yields
            // TargetX.
            Holder.transform.position = new Vector3(Mathf.SmoothStep(lastSilderX,
                TargetX, animTime), Holder.transform.position.y);
        }
    }
    #region Target checkpoint
    /// <summary>
    /// move Holder into the target's X position
    /// </summary>
    /// <param name="target"></param>
    public void ShowTargetPoint(GameObject target)
    {
        //保存动画开始的时间
        lastSilderTime = Time.time;
        //保存物体动画开始位置
        lastSilderX = Holder.transform.position.x;
        //记录要到的目标物体位置
        TargetX = Holder.transform.position.x - target.transform.position.x;
        // The difference is the holder's X minus the target's world X, which is the shift that
        // brings the target to world X 0 if it moves with the holder. For example, holder 10 and
        // target 3 give 7, which is clamped to 0 here, while holder -20 and target 5 give -25,
        // which is kept.
        if(TargetX > 0)
        {
            TargetX = 0;
        }
        if(TargetX < START_X)
        {
            TargetX = START_X;
        }
        // Calling ShowTargetPoint again restarts the ease from wherever the holder currently is,
        // since the start X and start time were just re-read.
        Target = target;
    }
    /// <summary>
    /// The serial of the checkpoint that should be shown
    /// </summary>
    /// <returns></returns>
    public int TargetIndex()
    {
        // Branches on the same condition as TargetCheckPoint; a zero last episode or zero last
        // checkpoint counts as no last played level.
        if (PlayerProgression.LastActiveCheckpoint != 0
            && PlayerProgression.LastActiveEpisode != 0)
        {
            return LastCheckPointIndex();
        }
        return NextCheckPointIndex();
    }
    #endregion
    #region The current level 
    /// <summary>
    /// 设定当前一个需要被激活显示的关卡
    /// </summary>
    /// <returns></returns>
    private GameObject TargetCheckPoint()
    {
        // The last-played branch finds its object by child position, while the other branch walks
        // PlayerProgression.Episodes and checks which episode objects are active.
        if (PlayerProgression.LastActiveCheckpoint != 0
            && PlayerProgression.LastActiveEpisode != 0)
        {
            return LastCheckpointObject();
        }
        return NextCheckPoint();
    }
    #endregion
    #region Find The Next Target
    /// <summary>
    /// 最后一个已解锁关卡的序号
    /// </summary>
    /// <returns></returns>
    private int NextCheckPointIndex()
    {
        GameObject episodeObj;
        // Starts at -1 so the first unlocked checkpoint gives index 0; with nothing unlocked the
        // method returns -1.
        int count = -1;
        // Episodes are visited in PlayerProgression order, and only those whose map object is
        // active add to the count. A code outside the six cases maps to null and is skipped.
        foreach (NorriTra.Episode episode in PlayerProgression.Episodes)
        {
            switch (episode.Code)
            {
                //指定本章节
                case Episode.Hillbilly:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 1")
                        .gameObject;
                    break;
                case Episode.Ghetto:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 2")
                        .gameObject;
                    break;
                case Episode.Scifi:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 3")
                        .gameObject;
                    break;
                case Episode.Communism:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 4")
                        .gameObject;
                    break;
                case Episode.Escobar:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 5")
                        .gameObject;
                    break;
                case Episode.FreakCircus:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 6")
                        .gameObject;
                    break;
                default:
                    episodeObj = null;
                    break;
            }
            if (episodeObj != null && episodeObj.activeSelf)
            {
                int j = 0;
                foreach (CheckpointData check in episode.Checkpoints)
                {
                    if (check.Unlocked)
                    {
                        count++;
                    }
                    else
                    {
                        // Stops at the first locked checkpoint, so the result is the flat index of
                        // the last unlocked one before it. For example, six unlocked in episode 1,
                        // then two unlocked and a locked one in episode 2, gives 7.
                        return count;
                    }
                    j++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// 找到最后一个已解锁的关卡物体
    /// </summary>
    /// <returns></returns>
    private GameObject NextCheckPoint()
    {
        GameObject episodeObj;
        GameObject result = null;
        foreach (NorriTra.Episode episode in PlayerProgression.Episodes)
        {
            switch (episode.Code)
            {
                case Episode.Hillbilly:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 1")
                        .gameObject;
                    break;
                case Episode.Ghetto:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 2")
                        .gameObject;
                    break;
                case Episode.Scifi:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 3")
                        .gameObject;
                    break;
                case Episode.Communism:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 4")
                        .gameObject;
                    break;
                case Episode.Escobar:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 5")
                        .gameObject;
                    break;
                case Episode.FreakCircus:
                    episodeObj = transform.FindChild("Map Holder").FindChild("Episode 6")
                        .gameObject;
                    break;
                default:
                    episodeObj = null;
                    break;
            }
            if (episodeObj != null && episodeObj.activeSelf)
            {
                int i = 0;
                foreach (CheckpointData check in episode.Checkpoints)
                {
                    // Checkpoint data and the episode object's children are paired by position, so
                    // child i must belong to checkpoint i.
                    GameObject chkObj = episodeObj.transform.GetChild(i).gameObject;
                    if (check.Unlocked)
                    {
                        // There is no early return here: every unlocked checkpoint overwrites
                        // result, so the last unlocked one across all active episodes wins. Null
                        // comes back when none is unlocked.
                        result = chkObj;
                    }
                    i++;
                }
            }
        }
        return result;
    }
    #endregion
    #region The Last Played Checkpoint
    /// <summary>
    /// 获取上次进入的关卡物体
    /// </summary>
    /// <returns></returns>
    private GameObject LastCheckpointObject()
    {
        int en = PlayerProgression.LastActiveEpisode;
        int cp = PlayerProgression.LastActiveCheckpoint;
        // Episode and checkpoint numbers are used as 1-based child positions under Map Holder. For
        // example, episode 2, checkpoint 3 is child 1 of Map Holder and then that object's child
        // 2.
        return transform.FindChild("Map Holder")
            .GetChild(en - 1).GetChild(cp - 1).gameObject;
    }
    /// <summary>
    /// The serial for the last driving level's position
    /// </summary>
    /// <returns></returns>
    private int LastCheckPointIndex()
    {
        int result = 0;
        //计数之前章节的所有关卡个数
        for (int i = 0; i < PlayerProgression.LastActiveEpisode - 1; i++)
        {
            // Counts come from the data list, and inactive episode objects are not skipped here.
            // For example, episodes of 6 and 7 checkpoints, with last episode 3 and checkpoint 2,
            // give 6 + 7 + 1 = 14.
            result += PlayerProgression.Episodes[i].Checkpoints.Count;
        }
        result += PlayerProgression.LastActiveCheckpoint - 1;
        return result;
    }
    #endregion
}
