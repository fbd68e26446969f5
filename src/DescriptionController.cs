/*
 * Holds per-level mission text and scoring tables, and gives one level's entry to callers as a
 * DescriptionModel. Start allocates the thirty-entry text arrays and fills them along with the
 * success messages and first-attempt scores, so getDescModel must not run before Start.
 * getDescModel takes a 1-based level number, copies that level's text, and adds fixed and random
 * scores. It then reads the fifteen-entry recommendation tables, moving the index back by fifteen
 * when MissionController reports mission 2. One controller thus serves thirty levels of text but
 * only fifteen rows of recommendations.
 */
using UnityEngine;

public class DescriptionController : Singleton<DescriptionController> {
	
	/// <summary>
	/// The five text arrays below share one index, the level number minus one, and each gets thirty
	/// entries in Start, so an index valid for one is valid for all.
	/// </summary>
	[HideInInspector]public string[] headings;
	[HideInInspector]public string[] title;
	[HideInInspector]public string[] Descrs;
	[HideInInspector]public string[] tip;
	[HideInInspector]public string[] missionFailed;
	/// <summary>
	/// Success lines; getDescModel picks one of them at random for each model it builds.
	/// </summary>
	[HideInInspector]public string[] motivatedMessages;
	[HideInInspector]public int headShootScore;
	int normalScore;
	/// <summary>
	/// One first-attempt score for each of the first fifteen levels, filled in Start.
	/// </summary>
	[HideInInspector]public int[] firstAttemptScore = new int[15];
	/// <summary>
	/// The three recommendation tables each have fifteen entries and step up in tiers as the index
	/// rises; for example, zoom is 31 for indices 0 to 3, then 62, then 93, and 124 at index 14.
	/// getDescModel indexes them by the level number minus one, after taking fifteen off that
	/// number in mission 2.
	/// </summary>
	[HideInInspector]public int[] zoomRecommended = new int[]{31,31,31,31,62,62,62,62,62,93,93,93,93,93,124};
	[HideInInspector]public int[] stabilityRecommended = new int[]{19,19,19,19,19,38,38,38,38,57,57,57,57,57,76};
	[HideInInspector]public int[] clipsizeRecommended = new int[]{38,38,38,38,38,76,76,76,76,114,114,114,114,114,114};
	/// <summary>
	/// Set true at the top of Start, before the arrays are allocated and filled.
	/// </summary>
	[HideInInspector]public bool isCreated = false;

	/// <summary>
	/// Runs once when Unity starts the component; every array getDescModel reads, except the
	/// recommendation tables, is created or filled here.
	/// </summary>
	public void Start () {
		headShootScore = 40;
		isCreated = true;
		// Thirty slots each, one per level, so valid indices are 0 to 29.
		headings = new string[30];
		title = new string[30];
		Descrs = new string[30];
		tip = new string[30];
		missionFailed = new string[30];
		// Four entries, so valid indices are 0 to 3, which matches the bound used when one is
		// picked.
		motivatedMessages = new string[4];
				
		headings[0] = "Revealing the Herb";
		headings[1] = "Justice Delivered";
		headings[2] = "Call Interrupted";
		headings[3] = "Freedom in the Crosshairs";
		headings[4] = "Man with a Cause";
		headings[5] = "Political Exclamation";
		headings[6] = "Rising Ashes";
		headings[7] = "Revengeful Deed";
		headings[8] = "Perdition";
		headings[9] = "The Big Fella";
		headings[10] = "Bombing Suicide";
		headings[11] = "Mafia meetup";
		headings[12] = "Nighttime Fallacy";
		headings[13] = "Grand Theft Auto";
		headings[14] = "Abra Cadabra";
		headings[15] = "Sound of Justice";
		headings[16] = "Obnoxious Aversion";
		headings[17] = "Flight of Capital";
		headings[18] = "Wiretapped";
		headings[19] = "Data Breach";
		headings[20] = "Shots Fired";
		headings[21] = "Surprise Shot";
		headings[22] = "Unholy Ambitions";
		headings[23] = "Save the Mayor";
		headings[24] = "Cover Blown";
		headings[25] = "Tools of the Trade";
		headings[26] = "Identity Crisis";
		headings[27] = "Killed in the Ac";
		headings[28] = "DJ Swoon";
		headings[29] = "The Mow Down";
		
		title[0] = "Take out the Drug Dealer!";
		title[1] = "Kill the Thief";
		title[2] = "Take out the Terrorist";
		title[3] = "Take out the Terrorist";
		title[4] = "Target the Suicide bomber";
		title[5] = "Eliminate the Sleeper cell";
		title[6] = "Kill the Informer";
		title[7] = "Protect Mr. Carlos";
		title[8] = "Kill Santana";
		title[9] = "Kill the terrorist";
		title[10] = "Kill the terrorist";
		title[11] = "Shoot the Drug Dealer";
		title[12] = "Shoot the Abductor";
		title[13] = "Kill the suspect";
		title[14] = "Kill the Magician";
		title[15] = "Kill the guy with the Red headphones";
		title[16] = "Kill the guy with the red briefcase";
		title[17] = "Take out the suspect running away with the bag";
		title[18] = "Kill the guy with the red cellphone";
		title[19] = "Take out the suspect with the red bag";
		title[20] = "Shoot the robber";
		title[21] = "Protect the Mayor";
		title[22] = "Take out the terrorist";
		title[23] = "Neutralize the terrorist";
		title[24] = "Protect the undercover agent";
		title[25] = "Kill the worker with the red toolbox";
		title[26] = "Kill the drug dealer";
		title[27] = "Provide protection to the celebrity";
		title[28] = "Kill the DJ with the radio";
		title[29] = "Provide protection to the music concert";
		
		Descrs[0] = "Nicky, a much famed meth dealer is out there on the streets to sell his high grade stash. He will be wearing a red backpack, take him out";
		Descrs[1] = "An undercover agent has identified a professional thief wearing a red cap. Sift the crowds and neutralize the target";
		Descrs[2] = "A wanted terrorist has been identified talking to his handler via a wiretapped cellphone. Do not let him escape!";
		Descrs[3] = "A rally is about to be targeted by a suicide bomber. Intel indicates the bomb will be in a red backpack";
		Descrs[4] = "A politician running for election is parading in the streets for support. Intel indicates the opposition will try to sneak in a briefcase bomb. Provide security to the procession";
		Descrs[5] = "A sleeper cells' hacked conversation reveals an imminnent briefcase attack on a senator. Protect him at all costs!";
		Descrs[6] = "A government informer is believed to be visiting a mafia boss admitted in hospital to exchange vital information. Neutralize the suspect on sight.";
		Descrs[7] = "Mr. Carlos has been receiving death threats. He has requested us to provide him security as he moves across downtown. Protect him.";
		Descrs[8] = "An escaped convict; psycho serial killer is holding a woman hostage, threatening to kill her. Save her life!";
		Descrs[9] = "A terrorist escaping a raid from the police has been cornered and is has taken a man hostage. Take him out!";
		Descrs[10]= "Kimberley Swindon, a congresswoman; is leading a procession on Main Street. There might be an attempt on her life so keep your eyes peeled";
		Descrs[11]= "Reports indicate a Mafia meetup underway at a museum. A Drug Dealer has been identified traveling to the location. Take him out.";
		Descrs[12]= "A woman is being held hostage by her ex-husband who is an escaped convict. Negotiations have failed and you will have to neutralize the target";
		Descrs[13]= "Police have called backup to stop a felony suspect who is escaping in a stolen vehicle. Use your skills to stop him dead in his tracks";
		Descrs[14]= "International intelligence agencies are looking for the Magician; who has strong connections with terrorists. Shoot him down before his vanishing act.";
		Descrs[15]= "Police confirm sighting a murder suspect casually taking a stroll while wearing headphones. Make him hear the sound of justice.";
		Descrs[16]= "Gandolfo, a ceremonial magician, is performing on stage for spectators. He has requested the police to provide him protection against an obnoxious gang.";
		Descrs[17]= "Mr. Smith has just been robbed of his life savings. The mugger is on the run and deserves to be shot down. Time is ticking!";
		Descrs[18]= "The NSA has intercepted a call of a sleeper cell member. The suspect is holding a red cellphone. Take him out!";
		Descrs[19]= "The military has ID’d a suspect on the move responsible for a data breach in their servers Take him out!";
		Descrs[20]= "A civilian has been mugged by a robber. Prove that you can shoot the suspect in time. You need to act fast! Good Luck!";
		Descrs[21]= " The Mayor is attending a festival organised by the city. Police believe there might be an attempt on her life. Provide her with protection.";
		Descrs[22]= "A terrorist has evaded police and taken a civilian hostage. Act fast and shoot him down before he pulls the trigger on the innocent civilian!";
		Descrs[23]= "A sleeper cell has just abducted the city mayor and are threatening to kill her. Step in and save the day!";
		Descrs[24]= "Our agent is going to meet a member of the mafia. He doesn’t know that his cover has blown. Rescue the agent!";
		Descrs[25]= "The Builders Association have identified a suspect in an on-site murder case. He is sneaking out tools used for murder in his toolbox. Bring him down.";
		Descrs[26]= "The DEA has set up a trap to buy drugs from a drug dealer. They think their agent has compromised his identity. Keep him safe!";
		Descrs[27]= "A music celebrity is holding a live performance in the city. He has notified police of receiving death threats. Keep him safe!";
		Descrs[28]= "Agents have identified a DJ as a prime suspect in a night-club related murder. The suspect is walking in public with his radio. Take him out.";
		Descrs[29]= "A live dance performance is underway. Agents have reason to believe the event might be targeted by a bomber. Provide protection";

		tip[0] = "Look out the guy wearing red backpack";
		tip[1] = "Target is wearing a red cap";
		tip[2] = "Target is using his cellphone";
		tip[3] = "Target is holding a red backpack";
		tip[4] = "Target is holding a red briefcase";
		tip[5] = "Keep an eye on the guy with the red briefcase";
		tip[6] = "The informer was last seen with a red briefcase";
		tip[7] = "Take out the shooter as soon as he draws his gun";
		tip[8] = "Keep your eye on the convict";
		tip[9] = "Take out the terrorist";
		tip[10] = "Shoot the suspect with the red briefcase";
		tip[11] = "Lookout for the guy with the red briefcase";
		tip[12] = "Keep your eyes on the convict.";
		tip[13] = "A steady shot is required";
		tip[14] = "Shoot him before his vanishing act";
		tip[15] = "Keep your eyes on the suspect";
		tip[16] = "Keep your eyes on the suspect";
		tip[17] = "Take out the mugger running away with the bag";
		tip[18] = "Take out the suspect with the red cellphone";
		tip[19] = "Suspect is holding a red bag";
		tip[20] = "Take out the suspect running away with the bag";
		tip[21] = "Shoot the assailant before he draws his weapon";
		tip[22] = "Kill the terrorist and free the hostage";
		tip[23] = "Kill the terrorist and free the hostage";
		tip[24] = "Kill the suspect before he draws his weapon";
		tip[25] = "Keep your eye on the worker";
		tip[26] = "Kill the suspect before he draws his weapon";
		tip[27] = "Shoot the assailant before he fires his weapon";
		tip[28] = "Keep your eyes on the suspect";
		tip[29] = "Look out for persons with hand baggage";
		
		missionFailed[0] = "The dealer escaped!";
		missionFailed[1] = "Target has escaped!";
		missionFailed[2] = "Target escaped!";
		missionFailed[3] = "The rally was bombed!";
		missionFailed[4] = "Innocents were killed";
		missionFailed[5] = "Target escaped!";
		missionFailed[6] = "The informer escaped!";
		missionFailed[7] = "Mr. Carlos was killed";
		missionFailed[8] = "An innocent was killed!";
		missionFailed[9] = "An innocent was killed!";
		missionFailed[10] = "Mrs. Swindon was killed";
		missionFailed[11] = "Target has escaped";
		missionFailed[12] = "An innocent has been killed";
		missionFailed[13] = "The suspect has escaped";
		missionFailed[14] = "The Magician has escaped";
		missionFailed[15] = "Suspect has escaped";
		missionFailed[16] = "Many innocents were killed";
		missionFailed[17] = "The mugger has escaped";
		missionFailed[18] = "The suspect has evaded you";
		missionFailed[19] = "The target has escaped";
		missionFailed[20] = "The robber escaped";
		missionFailed[21] = "Suspect has escaped";
		missionFailed[22] = "Civilian has been killed";
		missionFailed[23] = "Civilian has been killed";
		missionFailed[24] = "Our agent has been killed";
		missionFailed[25] = "The suspect has escaped";
		missionFailed[26] = "Our agent has been killed";
		missionFailed[27] = "The celebrity was killed";
		missionFailed[28] = "The suspect has escaped";
		missionFailed[29] = "The event was bombed";
		
		motivatedMessages[0] = "Target eliminated!";
		motivatedMessages[1] = "Amazing shot!";
		motivatedMessages[2] = "Mission Sucessful";
		motivatedMessages[3] = "Extermination!";
		
		// Each entry is 1000 plus 50 times its index, so level 1 scores 1000 and level 15 scores
		// 1700.
		firstAttemptScore[0] = 1000;
		firstAttemptScore[1] = 1050;
		firstAttemptScore[2] = 1100;
		firstAttemptScore[3] = 1150;
		firstAttemptScore[4] = 1200;
		firstAttemptScore[5] = 1250;
		firstAttemptScore[6] = 1300;
		firstAttemptScore[7] = 1350;
		firstAttemptScore[8] = 1400;
		firstAttemptScore[9] = 1450;
		firstAttemptScore[10] = 1500;
		firstAttemptScore[11] = 1550;
		firstAttemptScore[12] = 1600;
		firstAttemptScore[13] = 1650;
		firstAttemptScore[14] = 1700;
	}
	
	/// <summary>
	/// Builds a fresh model for a 1-based level number, so lvlNo 1 reads index 0 of every table. It
	/// expects lvlNo from 1 to 30, since the text arrays are read at lvlNo-1.
	/// </summary>
	public DescriptionModel getDescModel(int lvlNo){	
		DescriptionModel descModel = new DescriptionModel();
		Debug.Log("LEVEL CLICK IS "+lvlNo);

		descModel.heading = headings[lvlNo-1];
		descModel.title = title[lvlNo-1];
		descModel.desc = Descrs[lvlNo-1];
		descModel.tip = tip[lvlNo-1];
		descModel.missionFailed = missionFailed[lvlNo-1];
		
		// Only levels 1 to 15 have a first-attempt score. For later levels, first_attempt_score
		// and normal_score stay at the int default of 0.
		if(lvlNo-1 <= 14){
		  descModel.first_attempt_score = firstAttemptScore[lvlNo-1];
		  // Unity's integer Random.Range excludes the upper bound, so this yields 225 to 324,
		  // drawn anew on every call.
		  descModel.normal_score = Random.Range(225,325);
		}
		
	    // Every level gets the same head-shot score, and most_wanted_score is drawn from the same
	    // 225 to 324 range for all levels, not only the first fifteen.
	    descModel.head_shoot_score = 40;
		descModel.most_wanted_score = Random.Range(225,325);
		// The range 0 to Length gives an index from 0 to 3 because the upper bound is excluded.
		descModel.motivated_messages = motivatedMessages[Random.Range(0,motivatedMessages.Length)];

		// In mission 2 the level number moves down by fifteen only for the recommendation lookups
		// below; the text and scores above already used the unshifted number. For example, level
		// 17 reads headings[16] but zoomRecommended[1], which is 31.
		if(MissionController.Instance.selectedMission == 2){
			lvlNo = lvlNo - 15;
		}
		
		// The recommendation tables have fifteen rows, so the index here must land in 0 to 14; in
		// mission 2, levels 16 to 30 map onto exactly that range.
		descModel.zoom_recommended = zoomRecommended[lvlNo-1];
		descModel.stability_recommended = stabilityRecommended[lvlNo-1];
		descModel.clipsize_recommended = clipsizeRecommended[lvlNo-1];
		return descModel;
	}
}

/// <summary>
/// Plain data carrier filled by getDescModel; any field it leaves unset keeps its default.
/// </summary>
public class DescriptionModel{
	public string heading;
	public string desc;
	public string title;
	public string tip;
	public string missionFailed;
	public int first_attempt_score;
	public int head_shoot_score;
	public int normal_score;
	public int most_wanted_score;
	public string motivated_messages;
	public int zoom_recommended;
	public int stability_recommended;
	public int clipsize_recommended;
}
