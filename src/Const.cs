/*
 * Holds shared game values: vertical usable limits, pools of feedback messages grouped by the
 * event their names describe, message timing, a warning cap, integer on/off flags, achievement
 * status labels and layout sizes, and one numeric parameter per achievement. Every member is const
 * or static, so no instance of this MonoBehaviour is needed to read them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Const : MonoBehaviour {

	/// <summary>
	/// The two limits are symmetric around zero, giving a span of 7 between -3.5 and 3.5.
	/// </summary>
	public const float UPPER_USABLE_LIMIT = 3.5f;
	public const float LOWER_USABLE_LIMIT = -3.5f;

	/// <summary>
	/// static readonly fixes only the reference; since the object is a List&lt;string&gt;, code
	/// holding the IList can still add, remove or replace entries at runtime. This pool has nine
	/// entries, so valid indices run 0 to 8.
	/// </summary>
	public static readonly IList<string> message_one_mistake = new List<string>
	{  
		"Ouch!",
		"Strike one!",
		"Oops!",
		"It happens",
		"Warming up",
		"Just a tiny misstep",
		"Should I be worried?",
		"What’s that buzzing sound?",
		"Buzz!"
	};
		
	/// <summary>
	/// Eight entries, indices 0 to 7.
	/// </summary>
	public static readonly IList<string> message_two_mistake = new List<string>
	{  
		"Careful, now!",
		"Be careful, will ya?",
		"Strike two!",
		"You must love that sound",
		"Steer away from the Reds!",
		"Wake up!",
		"Stay focused!",
		"Watch your steps!"
	};
		
	/// <summary>
	/// Seven entries; the missing space after the comma in the third is part of the shown text.
	/// </summary>
	public static readonly IList<string> message_500_points = new List<string>
	{  
		"Off to a good start!",
		"Not bad!",
		"Impressive start,rookie!",
		"Good job!",
		"Well done!",
		"Keep going!",
		"Do not let your guard down!"
	};
		
	public static readonly IList<string> message_1_minute_no_mistake = new List<string>
	{  
		"Amazing!",
		"Great run!",
		"You’re in good shape today!"
	};
		
	public static readonly IList<string> message_5_minutes_no_mistake = new List<string>
	{  
		"Wow!",
		"Flawless!",
		"You’re on fire!",
		"It’s been 5 minutes without a buzzer!",
		"This one is for the record books!",
		"Capital!"
	};
		
	public static readonly IList<string> message_10_minutes_no_mistake = new List<string>
	{  
		"Ok, now you’re just showing off!",
		"Show off!",
		"It’s time for a break, don’t you think?",
		"Ding, ding, ding! Dinner’s served!",
		"Red is not your favorite color, I reckon?",
		"You’re relentless, aren’t you?"
	};
		
	public static readonly IList<string> message_10_blox = new List<string>
	{  
			"Nice touch!",
			"Well played!",
			"You’ve got some skill!",
			"Well done!",
			"A sweeping blow!",
			"Awesome!" 
	};
		
	/// <summary>
	/// Four entries; unlike most other pools these use the straight apostrophe rather than ’, so
	/// exact string matching must use the same character.
	/// </summary>
	public static readonly IList<string> message_during_emergency = new List<string>
	{  
		"Don't worry! It's not over yet!",
		"Keep fighting! You still have a chance!",
		"Don't give up just yet! You can still make it!",
		"Just stay focused and you will weather the storm!"
	};
		
	public static readonly IList<string> message_after_emergency = new List<string>
	{  
		"Hey, you’re back!",
		"Welcome back!",
		"Good, you made it back. No more mistakes!",
		"Wait, you’re still here?",
		"WHEW! I thought you’re gone this time!",
		"Nice to see you again, stranger!",
		"What a relief!"
	};

	/// <summary>
	/// A single fixed string rather than a pool of choices.
	/// </summary>
	public static readonly string message_down_default = "Check the latest Tiny Blox news at www.news.example";

	/// <summary>
	/// Being an int, this holds whole seconds only.
	/// </summary>
	public const int message_time_shown_in_seconds = 2;

	public const int MAX_WARNS = 3;

	/// <summary>
	/// ON and OFF are the ints 1 and 0 rather than bools.
	/// </summary>
	public const int ON = 1;
	public const int OFF = 0;

	/// <summary>
	/// Plain text labels, so comparisons against them are exact and case-sensitive under default
	/// string equality.
	/// </summary>
	public const string ACHIEVEMENT_LOCKED = "LOCKED";
	public const string ACHIEVEMENT_UNLOCKED = "UNLOCKED";
	public const float ACHIEVEMENTS_OFFSET = 5f;
	public const float ACHIEVEMENT_BOX_HEIGHT = 80f;

	/// <summary>
	/// Each achievement has its own parameter, so equal values such as the 10 shared by
	/// VACUUMCLEANER, DERBOMBER, DOUBLEUP, SLOWMOWHIZZ and LOCKSMITH can still change one at a
	/// time. As consts, these are copied into referencing code at compile time, so changes apply
	/// only after that code is rebuilt.
	/// </summary>
	public const int ARCADEMASTER_ACHIEVEMENT_PARAM = 10000;
	public const int PACIFIST_ACHIEVEMENT_PARAM = 10000;
	public const int ARTFULDODGER_ACHIEVEMENT_PARAM = 5000;
	public const int PAINTJOB_ACHIEVEMENT_PARAM = 50;
	public const int VACUUMCLEANER_ACHIEVEMENT_PARAM = 10;
	public const int DERBOMBER_ACHIEVEMENT_PARAM = 10;
	public const int DOUBLEUP_ACHIEVEMENT_PARAM = 10;
	public const int BLOXNINJA_ACHIEVEMENT_PARAM = 500;
	public const int SLOWMOWHIZZ_ACHIEVEMENT_PARAM = 10;
	public const int BIGLEAGUEPLAYER_ACHIEVEMENT_PARAM = 50000;
	public const int LOCKSMITH_ACHIEVEMENT_PARAM = 10;
	public const int UNTOUCHABLE_ACHIEVEMENT_PARAM = 3000;
	public const int NOLOCKDOOR_ACHIEVEMENT_PARAM = 300;
	public const int BLAZEOFGLORY_ACHIEVEMENT_PARAM = 100;
	public const int REBORN_ACHIEVEMENT_PARAM = 1;
	public const int NARROWESCAPE_ACHIEVEMENT_PARAM = 1;
	public const int LASTSTAND_ACHIEVEMENT_PARAM = 1;
	public const int AGAINSTTHEODDS_ACHIEVEMENT_PARAM = 250;
	public const int OVERTHETOP_ACHIEVEMENT_PARAM = 12;
	public const int HIGHMARGINS_ACHIEVEMENT_PARAM = 5;
	public const int ROLLERCOASTER_ACHIEVEMENT_PARAM = 15000;
	public const int MIDDLECLASSHERO_ACHIEVEMENT_PARAM = 100;
	public const int UNDERACHIEVER_ACHIEVEMENT_PARAM = 100;
	public const int BLOCKBUSTER_ACHIEVEMENT_PARAM = 1000;
	public const int TAPOUT_ACHIEVEMENT_PARAM = 3;
	public const int TAPDANCER_ACHIEVEMENT_PARAM = 500;
	public const int HIGHYIELD_ACHIEVEMENT_PARAM = 5;
	public const int COMBOMASTER_ACHIEVEMENT_PARAM = 500;
	public const int MASTERSWEEPER_ACHIEVEMENT_PARAM = 20;
	public const int POWERUSER_ACHIEVEMENT_PARAM = 50;
	public const int CLUB100K_ACHIEVEMENT_PARAM = 100000;
	public const int VIRTUOSO_ACHIEVEMENT_PARAM = 5000;

}
