/*
 * Grid item for one mission, with title, context and process texts, an animation, and a nested
 * target grid.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleTaskItem : _TALUGUIMonoGridItem {

    public Text mission_title;
    public Text mission_context;
    public Text mission_process;
    public Animation anim;
    public WCGGGUIMonoBattleTaskTargetGrid battle_task_target_grid;
}
