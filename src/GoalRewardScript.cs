/*
 * Tracks a per-level hug goal and ring reward saved in PlayerPrefs under keys built from the
 * selected level; level 3, for example, uses "3hugs" and "3reward". Start loads both into the UI
 * and copies the goal into "nextreward". AwardAndUpdate needs Start to have run first. It doubles
 * the goal and reward once the given hug count reaches the goal, and AddRings adds to the saved
 * ring total.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalRewardScript : MonoBehaviour {

    public string name;
    int goal;
    int reward;
    int rings;

    string goal_txt;
    string reward_txt;

    public Text nextGoal;
    public Text nextReward;
    public Text ringsOwned;

    private AudioSource audio;

    // Use this for initialization
    void Start () {

        int level = PlayerPrefs.GetInt("level_selected");

        goal_txt = level + "hugs";
        reward_txt = level + "reward";

        goal = PlayerPrefs.GetInt(goal_txt);  

        reward = PlayerPrefs.GetInt(reward_txt);

        PlayerPrefs.SetInt("nextreward", goal);      

        nextGoal.text = goal.ToString();
        nextReward.text = reward.ToString();

        audio = GetComponent<AudioSource>();

    }
	
	public void AwardAndUpdate(int hugs)
    {

        // Each call advances at most one step: with goal 10 and 25 hugs, the goal becomes 20 even
        // though 25 also passes 20.
        if (hugs >= goal)
        {

            goal = goal * 2;

            PlayerPrefs.SetInt(goal_txt, goal);

            nextGoal.text = goal.ToString();

            PlayerPrefs.SetInt("nextreward", goal);

            // The reward is paid before doubling, so a reward of 5 adds 5 rings and the next
            // reward becomes 10.
            AddRings(reward);

            reward = reward * 2;

            PlayerPrefs.SetInt(reward_txt, reward);

            nextReward.text = reward.ToString();

            if(PlayerPrefs.GetInt("audio") == 1)
                audio.Play();
        }

    } 

    public void AddRings(int reward)
    {

        rings = PlayerPrefs.GetInt("totalrings") + reward;

        PlayerPrefs.SetInt("totalrings", rings);

        ringsOwned.text = rings.ToString();
    }
}
