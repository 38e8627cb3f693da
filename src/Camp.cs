/*
 * Builds and runs the camp scene. Preload runs first, while the object is still active: it reads
 * the save and two section records to choose the background, which NPCs stand in which slot and
 * how far the player may walk, and then it deactivates the object. Initial reactivates it and sets
 * lighting, weather, music, tutorials and achievement timers from those stored records. Update
 * turns clicks into movement, NPC approach, dialogue advance or the tent prompt. OpenUI and
 * OnNPCActionEnd bracket each action through the shared m_currentAct, which blocks clicks and new
 * actions until the opened UI calls back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Update treats a ray hit on a collider that carries a Camp as a walk target on the ground, and
/// Initial enables this object's Collider, so one must exist.
/// </summary>
public class Camp : MonoBehaviour
{
    //===Public parameters===
    //RayCast camera
    public Camera m_rayCastCam;
    //CampMover
    public CampMover m_campMover;
    //control scene
    public CampSceneMage m_campSceneMageRef;
    //camp BG
    public tk2dSprite[] m_campBGLayer1;
    /// <summary>
    /// Gets the layer-2 background with "_U" appended to the stage's layer-2 name; see SetCampBG.
    /// </summary>
    public tk2dSprite[] m_campBGLayer2_U;
    /// <summary>
    /// Gets the same layer-2 name with "_B" appended.
    /// </summary>
    public tk2dSprite[] m_campBGLayer2_B;
    //object on camp fire
    public tk2dSprite m_objectOnFire;
    //NPC object in camp
    public NPC[] m_NPCs;
    //stone of earth
    public NPC[] m_earthStones;
    public bool m_ufoDebug;
    //ufo
    public NPC m_UFO;
    //ufo type (with beta tester flag on its circle)
    public NPC m_UFO02;
    //papa bear guest with beta tester sign in his hand
    public NPC m_Papa;
    //shuten guest
    public NPC m_Shuten;
    //NPC line trigger object, to receive command of "next NPC line".
    public GameObject m_npcLineTrigger;
    //===UI reference===
    //map
    public UIMap m_map;
    //formation
    public UIFormation m_formation;
    //storage
    public UIStorage m_storage;
    //trade
    public UITrade m_trade;
    //golds
    public UICashDisplay m_cashDisplay;
    //buddy collection
    public UIBuddyCollection m_buddyCollection;
    //bulletin board
    public UIBulletinBoard m_bulletinBoard;
    //jukebox
    public UIJukebox m_jukebox;
    // debug 
    public CrashMaker m_crashMaker;
    //camp fire at night
	public GameObject[] m_campFire;
    /// <summary>
    /// Enabled at the end of Preload whatever the hour, unlike m_campFire, which SetCampTimeAmbient
    /// turns on or off by hour.
    /// </summary>
    public GameObject[] m_campLog;
    //candle at night
    public GameObject m_candle;
    //the tent in front of camp
    public GameObject m_tent;
    /// <summary>
    /// Shown by Preload only once sub-line chapters B and C are both complete; nothing in this
    /// class hides them again.
    /// </summary>
    public GameObject[] m_jizos;
    /// <summary>
    /// Turned on or off by RefreshSkillPlusSign from the save's unspent skill level check.
    /// </summary>
    public GameObject m_skillPlusSign;
    /// <summary>
    /// Turned on or off by RefreshRewardsSign, but only while an NPC with ID Board sits in m_NPCs;
    /// otherwise it keeps its current state.
    /// </summary>
    public GameObject m_rewardsSign;
    /// <summary>
    /// Activated with a random flag sprite when sub-line chapter A is complete.
    /// </summary>
    public tk2dSprite m_flagObject;
    //===Private parameters===
	//current camp action
	private NPCData.ActType m_currentAct;
    //speaking NPC
    private NPC m_speakingNPC;
    //saveTrunk
    private SaveTrunk m_st;
	//object on fire in camp
	private string[] m_objectsOnFire = new string[]{"fish","pot"};
	//initial time of camp scene
	private System.DateTime m_initialTime;
    //CurrentProgressSectionData
    private SectionData m_currentProgressSectionData;
    /// <summary>
    /// The section most recently played, which may be on a sub line; it drives the background,
    /// forced night, weather and music, while m_currentProgressSectionData drives tutorials and, in
    /// most cases, the NPC layout.
    /// </summary>
    private SectionData m_lastPlayedSectionData;
	//plot dialogue 
	private PlotDialogue m_plotDialogue;
    //NPCs advance mode: 002,003,004,005,006,007,008,009,010,011
    private string[] m_advanceNPCList = new string[]{"003","005","006","007","008","009","010","011"};
    //The farthest extent in camp, tent object
    private float MAX_CAMPEXTANT = 480.0f;
    //speak with the same NPC repeatedly in a short time will increase the counter, use it for achievement.
    private int m_speakRepeatCount = 0;
    //tempReceivedAdditionID
    private string m_tempReceivedAdditionID = string.Empty;
    //===Public functions===
    /// <summary>
    /// Preload camp data
    /// </summary>
    public void Preload(int progressChapter, int progressSection, ChapterCollection.LineType lastPlayedLineType, int lastPlayedChapter, int lastPlayedSection, int cash){
        // Section 0 is looked up as section 1, so chapter 2 section 0 reads the data for chapter 2
        // section 1.
        if(progressSection == 0){ progressSection = 1; } //aviod section 0
        //preload chapter collection
        Hermes.PreloadChapterCollection();
        //preload unit data collection
        Hermes.PreloadUnitDataCollection();
        //preload skill data collection
        Hermes.PreloadSkillDataCollection();
        //preload cash display
        m_cashDisplay.SetDisplayValue(cash);
        //preload UI
        m_cashDisplay.Show();
        m_trade.InitialGoodsList();
        //preload SaveTrunk
        m_st = SLWiz.GetSave();
        //Get section data
        m_currentProgressSectionData = Hermes.GetSectionData(ChapterCollection.LineType.Main, progressChapter, progressSection);
        // The last played section can be on a sub line, so its own line type is passed, while the
        // progress lookup above always uses Main.
        m_lastPlayedSectionData = Hermes.GetSectionData(lastPlayedLineType,lastPlayedChapter,lastPlayedSection);
        //Set camp BG first
        SetCampBG(m_lastPlayedSectionData);
        //Set camp npc first
        //set npcs extant position
        if(lastPlayedLineType == ChapterCollection.LineType.Main){

            // Each branch chooses both the NPC layout and the walkable extent. When the main line
            // was played last, the advance layout is used once the normal main line is complete;
            // otherwise the NPCs come from the progress section.
            if(m_st.HasCompleteNormalMainline()){
                //Setup ChapNPC ADVANCE_MODE
                SetupCampNPCsAdvance();
            }
            else{
                SetupCampNPCs(m_currentProgressSectionData,progressChapter);
                m_campMover.Initial(m_currentProgressSectionData.m_campExtant);
            }   

        }else if(lastPlayedSection < 5){
            // A sub-line section from 1 to 4 counts as current when the saved sub-line progress
            // for its chapter is exactly one higher. For example, played section 3 with progress 4
            // uses that sub-line section's NPCs and extent instead of the main progress ones.
            if(m_st.m_subLineProgress[lastPlayedChapter] == (lastPlayedSection+1)){
                SetupCampNPCs(m_lastPlayedSectionData,lastPlayedChapter);
                m_campMover.Initial(m_lastPlayedSectionData.m_campExtant);
            }else{
                if(m_st.HasCompleteNormalMainline()){
                    //Setup ChapNPC ADVANCE_MODE
                    SetupCampNPCsAdvance();
                }
                else{
                    SetupCampNPCs(m_currentProgressSectionData,progressChapter);
                    m_campMover.Initial(m_currentProgressSectionData.m_campExtant);
                }  
            }
        }else{
            // Sub-line sections 5 and up fall back to the same main-line choice as the other
            // branches.
            if(m_st.HasCompleteNormalMainline()){
                //Setup ChapNPC ADVANCE_MODE
                SetupCampNPCsAdvance();
            }
            else{
                SetupCampNPCs(m_currentProgressSectionData,progressChapter);
                m_campMover.Initial(m_currentProgressSectionData.m_campExtant);
            }   
        }

        //need to check is chapterA finished
        if(m_st.HasCompleteSublineChapterA()){
            // With sub-line chapter A complete, UFO02 gets its "a" variant and the flag is shown.
            m_UFO02.Setup("UFO02_a",UnitDefine.UnitFacing.Left);
            m_flagObject.gameObject.SetActive(true);
            // The integer Random.Range excludes its maximum, so this picks a sprite from flag01 to
            // flag08.
            string objectName = "flag0" + Random.Range(1,9).ToString();
            m_flagObject.SetSprite(objectName);
        }

        //check if Capter BC finished
        if(m_st.HasCompleteSublineChapterB() && m_st.HasCompleteSublineChapterC()){
            foreach(GameObject go in m_jizos){
                go.SetActive(true);
            }
        }

        //if complete normal mainline, setup npc Papa and Shuten
        
        if(m_st.HasCompleteNormalMainline())
        {
            m_Papa.Setup("Papa_0",UnitDefine.UnitFacing.Right);
            m_Shuten.Setup("012_a",UnitDefine.UnitFacing.Left);
            // Runs after the branch above and replaces any extent it set. The advance layout never
            // initializes the mover itself, so in that case this is the only call that does.
            m_campMover.Initial(MAX_CAMPEXTANT);
        }
        
        foreach(GameObject go in m_campLog)
        {
            go.SetActive(true);
        }
        m_tent.SetActive(true);
        RefreshSkillPlusSign();
        RefreshRewardsSign();
        // Preload leaves the camp inactive so the NPC and sprite setup is finished before the
        // scene is shown; Initial reactivates it and depends on the section data stored here.
        gameObject.SetActive(false);
    }
	/// <summary>
    /// Initial camp.
    /// </summary>
    public void Initial(int chapter, int section, ChapterCollection.LineType lastPlayedLineType, int lastPlayedChapter, int lastPlayedSection){   
        // Re-enables the collider that Update raycasts against for walk commands.
        GetComponent<Collider>().enabled = true;		
        gameObject.SetActive(true);

		// Start time for achievement 40; CheckAchievement040 measures elapsed time from here.
		m_initialTime = System.DateTime.Now;
        //Set camp time with appearance
        if(m_lastPlayedSectionData.m_forceNightTime){
            // Forced-night sections ignore the clock and pass hour 0 to both the lighting and the
            // weather.
            SetCampTimeAmbient(0); //0 am
            //weaherEffect
            Weather.Create(m_lastPlayedSectionData,0);
        }else{
        System.DateTime now = System.DateTime.Now;
        // The real local hour, 0 to 23, picks day or night; SetCampTimeAmbient describes where the
        // split falls.
        SetCampTimeAmbient(now.Hour);   //use hour
        Weather.Create(m_lastPlayedSectionData,now.Hour);
        }
        //Check if any tutorial should be show after camp initialized
        if(m_currentProgressSectionData.m_tutorialWhenCampInitial != -1){
            // A value of -1 means this section has no tutorial to run when the camp opens.
            TutoHelper.CheckAndRunTutorial(m_currentProgressSectionData.m_tutorialWhenCampInitial);
        }
		//Show camp UI
		m_cashDisplay.gameObject.SetActive(true);
        //Check achievement
        InvokeRepeating("CheckAchievement040",20.0f,20.0f);
        // Together with the call above, achievement 40 is polled every 20 seconds after a first
        // 20-second wait, and the chapter-finish achievements are checked once, one second after
        // Initial.
        Invoke("CheckChapterFinishAchievements",1.0f);
        
    }
    /// <summary>
    /// Places section NPCs slot by slot: entry i of the section's m_npcs goes into m_NPCs[i] with
    /// the matching facing. Entries past the end of m_NPCs and empty IDs are skipped. Outside
    /// chapter 0, an ID starting with "006_" is placed only if character 006 exists in the save;
    /// otherwise that slot is left as it was. The mover extent is not set here; callers set it.
    /// </summary>
    private void SetupCampNPCs(SectionData sectionData, int chapterNum){
        //Here today's npc should be determine and send to the camp mover and npcs
        //npcs(already preloaded)
        for(int i=0;i<sectionData.m_npcs.Length;i++){
            if(i < m_NPCs.Length){ //avoid extant
                if(!string.IsNullOrEmpty(sectionData.m_npcs[i])){
                    // Chapter 0 skips the 006 check, so each non-empty entry is placed.
                    if(chapterNum == 0){ //section0 is special, display 006 all time
                        m_NPCs[i].Setup(sectionData.m_npcs[i],sectionData.m_npcFacing[i]);
                    }else{
                        //006_ get special check
                            //avatar npc logic 
                    if(sectionData.m_npcs[i].Length >= 4 && sectionData.m_npcs[i].Substring(0,4) == "006_"){
                        // Reached only for IDs that begin with "006_"; the Length check before it
                        // keeps Substring from throwing on IDs shorter than four characters.
                        if(m_st.CharacterExist("006")){
                            m_NPCs[i].Setup(sectionData.m_npcs[i],sectionData.m_npcFacing[i]);
                        }else{
                            //do not setup this npc (later the list retract).
                        }   
                    }else{
                        m_NPCs[i].Setup(sectionData.m_npcs[i],sectionData.m_npcFacing[i]);
                    }
                    }
                }
            }
        }
    }     
    /// <summary>
    /// Builds a random advance-mode layout. It picks three distinct IDs from m_advanceNPCList,
    /// inserts 002, 004 and Trader at random positions to get six IDs, and gives each the "_a"
    /// suffix and a fixed facing in slots 0 to 3, 5 and 6. Slots 4, 8 and 9 get Board, Storage and
    /// BuddyCollection. Slot 7 is not set here.
    /// </summary>
    private void SetupCampNPCsAdvance(){
        List<string> l_npcs = new List<string>(m_advanceNPCList);
        List<string> l_chosenNPCs = new List<string>();
        for(int i=0;i<3;i++){
            // Removing each picked entry keeps the three choices distinct, and the eight-entry
            // list always has enough left.
            int chosenNum = Random.Range(0,l_npcs.Count);
            l_chosenNPCs.Add(l_npcs[chosenNum]);
            l_npcs.RemoveAt(chosenNum);
        }
        // The integer Random.Range excludes Count, so each insert goes in front of an existing
        // entry; with three chosen IDs, 002 lands at index 0, 1 or 2. After the three inserts the
        // list holds six IDs.
        l_chosenNPCs.Insert(Random.Range(0,l_chosenNPCs.Count),"002");
        l_chosenNPCs.Insert(Random.Range(0,l_chosenNPCs.Count),"004");
        l_chosenNPCs.Insert(Random.Range(0,l_chosenNPCs.Count),"Trader");
        m_NPCs[0].Setup(l_chosenNPCs[0] + "_a",UnitDefine.UnitFacing.Right);
        m_NPCs[1].Setup(l_chosenNPCs[1] + "_a",UnitDefine.UnitFacing.Right);
        m_NPCs[2].Setup(l_chosenNPCs[2] + "_a",UnitDefine.UnitFacing.Left);
        m_NPCs[3].Setup(l_chosenNPCs[3] + "_a",UnitDefine.UnitFacing.Left);
        // Slot 4 is kept for the board, so the fifth and sixth IDs go to slots 5 and 6.
        m_NPCs[5].Setup(l_chosenNPCs[4] + "_a",UnitDefine.UnitFacing.Right);
        m_NPCs[6].Setup(l_chosenNPCs[5] + "_a",UnitDefine.UnitFacing.Left);
        
        m_NPCs[8].Setup("Storage",UnitDefine.UnitFacing.Any);
        m_NPCs[9].Setup("BuddyCollection",UnitDefine.UnitFacing.Any);
        // Placing Board here is what lets RefreshRewardsSign update m_rewardsSign in advance mode.
        m_NPCs[4].Setup("Board",UnitDefine.UnitFacing.Any);

    }
    /// <summary>
    /// Invoked once, one second after Initial; each checker call evaluates a numbered range of
    /// achievements from the save.
    /// </summary>
    private void CheckChapterFinishAchievements(){
        AchievementChecker.CheckAchievement_000To010();
        AchievementChecker.CheckAchievement_011To021();
        
        AchievementChecker.CheckAchievement_037To038();
        AchievementChecker.CheckAchievement_032To034();
        
    }
    /// <summary>
    /// Grants achievement 40 once five hours have passed since Initial. TimeSpan.Hours is only the
    /// whole-hours part, 0 to 23, so an elapsed time of 5 h 10 min gives 5 and passes.
    /// </summary>
    private void CheckAchievement040(){
        // The saved flag makes the grant happen once, and it is saved right away so it outlasts
        // the session.
        if(!m_st.m_earnedAchievement[40]){     
            if((System.DateTime.Now - m_initialTime).Hours >= 5){
                m_st.m_earnedAchievement[40] = true;
                m_st.SaveEarnedAchievement();
                Notify.ShowAchievement(40);
            }
        }
    }
    /// <summary>
    /// Hours below 6, or 18 and above, count as night: the fire and candle are shown, a random item
    /// from m_objectsOnFire is put on the fire, and night music is scheduled one second later.
    /// Hours 6 to 17 hide the fire and candle and schedule day music. For example, hour 18 is night
    /// and hour 17 is day.
    /// </summary>
    public void SetCampTimeAmbient(int hour){
        AmbientSetter.SetTimeAmbient(hour);
        if(hour < 6 || hour >= 18){                   //6 to 18 is day
            //show night camp fire object
			foreach(GameObject go in m_campFire)
				go.SetActive(true);
            //show night camp fire, candle object
            m_candle.SetActive(true);
            //camp object
            m_objectOnFire.SetSprite(m_objectsOnFire[Random.Range(0,m_objectsOnFire.Length)]);
            //Play random night music
            Invoke("PlayRandomNightBGM",1.0f);
        }else{
            //hide night camp fire object
			foreach(GameObject go in m_campFire)
				go.SetActive(false);
            //hide night camp fire, candle object
            m_candle.SetActive(false);
            //Play random day music
            Invoke("PlayRandomDayBGM",1.0f);
        }
    }
    /// <summary>
    /// Chooses one of the two day tracks with about even odds; a random float above 0.5 picks the
    /// first.
    /// </summary>
    private void PlayRandomDayBGM(){
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlayMusic((Random.Range(0.0f,1.0f) > 0.5f)? soundSpecific.m_campDayBGM1 : soundSpecific.m_campDayBGM2);
    }
    /// <summary>
    /// Night counterpart of PlayRandomDayBGM, with the same even split between two tracks.
    /// </summary>
    private void PlayRandomNightBGM(){
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        Ekho.PlayMusic((Random.Range(0.0f,1.0f) > 0.5f)? soundSpecific.m_campNightBGM1 : soundSpecific.m_campNightBGM2);
    }
    /// <summary>
    /// Uses the live clock, except in a forced-night section, which always gets night music.
    /// </summary>
    private void PlayRandomBGM(){
        System.DateTime now = System.DateTime.Now;
        SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
        // Uses the same night rule as SetCampTimeAmbient but reads the clock at call time, so
        // after a long plot the music can differ from the lighting set in Initial.
        if(m_lastPlayedSectionData.m_forceNightTime || now.Hour < 6 || now.Hour >= 18){
            Ekho.PlayMusic((Random.Range(0.0f,1.0f) > 0.5f)? soundSpecific.m_campNightBGM1 : soundSpecific.m_campNightBGM2);
        }else{
            Ekho.PlayMusic((Random.Range(0.0f,1.0f) > 0.5f)? soundSpecific.m_campDayBGM1 : soundSpecific.m_campDayBGM2);
        }
    }
    /// <summary>
    /// Set camp BG.
    /// </summary>
    public void SetCampBG(SectionData sectionData){
        // A null section, a failed stage lookup or a null compound each log an error and leave the
        // background sprites unchanged.
        if(sectionData != null){
            StageCollection sc = Hermes.GetStageCollection();
            StageCompound stageCom = null;
            if(sc.GetStageCompound(sectionData.m_stageID,ref stageCom)){
                if(stageCom != null){
                    // An empty layer name skips that layer. Each sprite loads a collection whose
                    // name matches the sprite name, "zs_" plus the layer name; a layer name X
                    // gives the collection and sprite zs_X.
                    if(!string.IsNullOrEmpty(stageCom.m_layer01Sprite)){ //non-active 
                        foreach(tk2dSprite layer1 in m_campBGLayer1){
                            layer1.SetSprite(tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zs_" + stageCom.m_layer01Sprite),"zs_" + stageCom.m_layer01Sprite);
                        }
                    }
                    if(!string.IsNullOrEmpty(stageCom.m_layer02Sprite)){
                        foreach(tk2dSprite layer2U in m_campBGLayer2_U){
                            // Layer 2 is split into two sprite sets: for a name X, the _U sprites
                            // get zs_X_U and the _B sprites get zs_X_B.
                            layer2U.SetSprite(tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zs_" + stageCom.m_layer02Sprite + "_U"),"zs_" + stageCom.m_layer02Sprite + "_U");
                        }
                        foreach(tk2dSprite layer2B in m_campBGLayer2_B){
                            layer2B.SetSprite(tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("zs_" + stageCom.m_layer02Sprite + "_B"),"zs_" + stageCom.m_layer02Sprite + "_B");
                        }
                    }
                }else{
                    Debug.LogError("Stagecompound is null: " + sectionData.m_stageID);
                }
            }else{
                Debug.LogError("Get stage compound failed! ID: " + sectionData.m_stageID);
            }
        }else{
            Debug.LogError("SectionData is null!");
        }
    }
	// Update is called once per frame
	void Update () {
		// Clicks are ignored while any action is open, so a click meant for the open UI is not
		// also taken as a camp command.
		if(m_currentAct == NPCData.ActType.None){ //to dismiss post update UI response
        // Acts on release of the primary mouse button.
        if(Input.GetMouseButtonUp(0)){
            Ray ray = m_rayCastCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit rayHit = new RaycastHit(); //no need to new
            // Only the first collider hit is used. The checks below are not exclusive, so a
            // collider carrying several of these components triggers each matching response.
            if(Physics.Raycast(ray,out rayHit)){
                
                // A hit on the camp's collider is the ground, so the mover walks to the hit point.
                Camp camp = rayHit.collider.GetComponent<Camp>();
                if(camp != null){
                    m_campMover.CommandMoveToLocalPosition(rayHit.point);
                }

                NPC npc = rayHit.collider.GetComponent<NPC>();
                if(npc != null){
                    m_campMover.CommandMoveToNPC(npc);
                    //point here, show action
                }
                NPCLineTrigger npcLineTrigger = rayHit.collider.GetComponent<NPCLineTrigger>();
                // Needs a speaker set by StartPlayNPCLine; m_npcLineTrigger is activated there and
                // deactivated by StopPlayNPCLine.
                if(npcLineTrigger != null  && m_speakingNPC != null){
                    m_speakingNPC.NextLine();
                }
                Tent tent = rayHit.collider.GetComponent<Tent>();
                if(tent != null){
					// A click on the tent shows a marker particle offset from the tent and asks
					// the scene to confirm going back to the title.
					ParticleKeeper.ShowParticle(ResourcePath.TargetNPCObjectName,tent.transform.position + new Vector3(20.0f,-20.0f,-0.1f));
                    m_campSceneMageRef.ShowBackToTitleDialog();
                }
            }
        }
    }
	}
    /// <summary>
    /// Copies y into z as well, so (3, 7) becomes (3, 7, 7); a smaller y gives a smaller z.
    /// </summary>
    public Vector3 Point2To3(Vector2 point2){
        return new Vector3(point2.x,point2.y,point2.y);
    }
    /// <summary>
    /// Most cases hide all NPC tags and open a UI that gets OnNPCActionEnd as its close callback,
    /// which sets m_currentAct back to None. SwitchAdvance, Enter0_2 and Donate go through dialogs
    /// whose callbacks end the action. Debug shows m_crashMaker and passes no callback here.
    /// </summary>
    public void OpenUI(NPCData.ActType actType){
        // Only one action can be open at a time, and a second request while one is open is
        // dropped. SysConfig opens nothing here, so it ends at once.
        if(m_currentAct == NPCData.ActType.None){
            // Set before the switch, so a call made while a UI is opening is dropped. In the None
            // and SysConfig cases, OnNPCActionEnd clears it again at once.
            m_currentAct = actType;
            switch(actType){
            case NPCData.ActType.None:
                OnNPCActionEnd();
            break;
            case NPCData.ActType.Merchant:
                HideAllNPCTag();
                m_trade.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.Formation:
                HideAllNPCTag();
                m_formation.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.BuddyCollection:
                HideAllNPCTag();
                m_buddyCollection.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.Storage:
                HideAllNPCTag();
                m_storage.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.BulletinBoard:
                HideAllNPCTag();
                m_bulletinBoard.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.Jukebox:
                HideAllNPCTag();
                m_jukebox.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.SysConfig:
                OnNPCActionEnd();
                break;
            case NPCData.ActType.EnterArena: 
                HideAllNPCTag();
                m_map.Show(OnNPCActionEnd);
                break;
            case NPCData.ActType.SwitchAdvance:
                HideAllNPCTag();
                SwitchInstanceAdvanceMode();
                break;
            case NPCData.ActType.Debug:
                HideAllNPCTag();
                m_crashMaker.Show();
                break;
            case NPCData.ActType.Enter0_2:
                HideAllNPCTag();
                ShowAskContinue0_2();
                break;
            case NPCData.ActType.Donate:
                HideAllNPCTag();
                ShowDonateUI();
            break;
            }
        }
    }

    /// <summary>
    /// Shows the donate UI.
    /// </summary>
    private void ShowDonateUI(){
        // The dialog is parented to the main camera at a fixed local position and receives
        // OnNPCActionEnd plus the three donate handlers.
        GameObject donateDialogPrefab = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + ResourcePath.DonateDialogObjectName)) as GameObject;
        donateDialogPrefab.transform.parent = Camera.main.transform;
        donateDialogPrefab.transform.localPosition = new Vector3(0.0f,0.0f,700.0f);
        DonateDialog dd = donateDialogPrefab.GetComponent<DonateDialog>();
        if(dd != null){
            // The open-window sound plays only when the loaded prefab has a DonateDialog.
            dd.Show(OnNPCActionEnd, m_st, OnL1Btn, OnL2Btn, OnL3Btn);
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_openWindowSE);
        }
    }
    /// <summary>
    /// Shows a yes/no dialog about continuing to main chapter 0 section 2; DecideContinue0_2
    /// handles the answer.
    /// </summary>
    private void ShowAskContinue0_2(){
        GameObject selectDialogPrefab = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
        selectDialogPrefab.transform.parent = Camera.main.transform;
        selectDialogPrefab.transform.localPosition = new Vector3(0.0f,0.0f,700.0f);
        SelectDialog sd = selectDialogPrefab.GetComponent<SelectDialog>();
        if(sd != null){
            string questionString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Tutorial, GameDef.UsingLanguage, "AskContinueTravel");
            string cancelString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
            string submitString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");

            sd.Show(questionString, cancelString, submitString, DecideContinue0_2);
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_openWindowSE);
        }
    }
    private void DecideContinue0_2(SelectDialog.ButtonType buttonSelect){
        // The left button ends the action and returns to the camp; any other button starts main
        // chapter 0 section 2 and leaves m_currentAct set.
        if(buttonSelect == SelectDialog.ButtonType.ButtonTypeLeft){
            OnNPCActionEnd();
        }else{
            m_campSceneMageRef.PlayChapterSection(ChapterCollection.LineType.Main,0,2);
        }
    }
    //Show NPCTag
    private void ShowAllNPCTag(){
        // Each m_NPCs entry is used without a null check, so every slot must hold an NPC; the four
        // extra NPCs are checked for null.
        foreach(NPC npc in m_NPCs){
            npc.ShowTag();
        }
        if(m_UFO != null){
            m_UFO.ShowTag();
        }
        if(m_UFO02 != null){
            m_UFO02.ShowTag();
        }
        if(m_Papa != null){
            m_Papa.ShowTag();
        }
        if(m_Shuten != null){
            m_Shuten.ShowTag();
        }
    }
    private void HideAllNPCTag(){
        foreach(NPC npc in m_NPCs){
            npc.HideTag();
        }
        if(m_UFO != null){
            m_UFO.HideTag();
        }
        if(m_UFO02 != null){
            m_UFO02.HideTag();
        }
        if(m_Papa != null){
            m_Papa.HideTag();
        }
        if(m_Shuten != null){
            m_Shuten.HideTag();
        }
    }
    //Reset NPC facing
    private void ResetAllNPCFacing(){
        // Follows the same null rules as the tag helpers: each slot must be filled, and the extra
        // NPCs are optional.
        foreach(NPC npc in m_NPCs){
            npc.ResetFacing();
        }
        if(m_UFO != null){
            m_UFO.ResetFacing();
        }
        if(m_UFO02 != null){
            m_UFO02.ResetFacing();
        }
        if(m_Papa != null){
            m_Papa.ResetFacing();
        }
        if(m_Shuten != null){
            m_Shuten.ResetFacing();
        }
    }
	//Called by UI when NPC action finished
	public void OnNPCActionEnd(){
        // Runs the achievement checks, restores tags and facings, and refreshes both signs.
        // m_currentAct is cleared last, so Update and OpenUI accept input again only after the
        // camp is restored.
        CheckAchievement041();
        AchievementChecker.CheckAchievement_035();
        AchievementChecker.CheckAchievement_036();
		ShowAllNPCTag();
        ResetAllNPCFacing();
        RefreshSkillPlusSign(); //When NPC action finished, check unspent skill level again, if yes; show the tag
        RefreshRewardsSign();
		m_currentAct = NPCData.ActType.None;
	}
    /// <summary>
    /// Granted once m_speakRepeatCount reaches 5, which is the sixth talk in a row with the same
    /// NPC, and only checked when an action ends.
    /// </summary>
    private void CheckAchievement041(){
        if(!m_st.m_earnedAchievement[41]){
            if(m_speakRepeatCount >= 5){
                m_st.m_earnedAchievement[41] = true;
                m_st.SaveEarnedAchievement();
                Notify.ShowAchievement(41);
                return;
            }
        }
    }
    public void StartPlayNPCLine(NPC speakingNPC){
        // The count depends only on consecutive talks, not on time: talking to the same NPC three
        // times in a row gives 0, 1, 2, and switching NPCs resets it to 0.
        if(m_speakingNPC == speakingNPC){
            m_speakRepeatCount++;
        }else{
            m_speakRepeatCount = 0;
        }
        m_speakingNPC = speakingNPC;
        // Activates the trigger object that Update listens for to advance to the next line.
        m_npcLineTrigger.SetActive(true);
		HideAllNPCTag();
    }
    /// <summary>
    /// Needs a speaker set by StartPlayNPCLine. m_speakingNPC is kept after the line stops, so the
    /// next talk can still count as a repeat.
    /// </summary>
    public void StopPlayNPCLine(){
        m_campMover.HideLine();
        m_speakingNPC.HideLine();
        m_npcLineTrigger.SetActive(false);
    }
    /// <summary>
    /// Hides both speech bubbles first so only the current speaker's line shows; player lines go to
    /// the mover, all others to the speaking NPC.
    /// </summary>
    public void PlayLine(NPCLine npcLine){
        m_speakingNPC.HideLine();
        m_campMover.HideLine();
        if(npcLine.m_speaker == NPCLine.Speaker.Player){
            m_campMover.DisplayLine(npcLine.m_line);
        }else{
            m_speakingNPC.DisplayLine(npcLine.m_line);
        }
    }
    public void RefreshSkillPlusSign(){
        // Called from Preload and from OnNPCActionEnd, so the sign follows changes made inside any
        // opened UI.
        if(m_st.HasUnspentSkillLevel()){
            m_skillPlusSign.SetActive(true);
        }else{
            m_skillPlusSign.SetActive(false);
        }
    }
    public void RefreshRewardsSign(){
        // Without a Board NPC placed, the sign is left as it is.
        if(NPCExist("Board")){
        if(m_st.HasRewardNotClaimed()){
            m_rewardsSign.SetActive(true);
        }else{
            m_rewardsSign.SetActive(false);
        }
        }
    }
    /// <summary>
    /// Compares IDs across all m_NPCs slots and returns at the first match.
    /// </summary>
    private bool NPCExist(string id){
        foreach(NPC npc in m_NPCs){
            if(npc.ID() == id){
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Music stops even for an empty ID, in which case nothing plays and the music stays stopped.
    /// The camp UI is hidden only when Play reports success, and OnPlayPlotDialogueFinish shows it
    /// again and picks new music.
    /// </summary>
    public void PlayPlotDialogue(string ID){
        Ekho.StopMusic(true);
        if(!string.IsNullOrEmpty(ID)){
            GameObject go = (GameObject) Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "PlotDialogue"));
            m_plotDialogue = go.GetComponent<PlotDialogue>();
            if(m_plotDialogue.Play(ID,OnPlayPlotDialogueFinish)){
                //PlotDialogue's singleton object player_icon is conflict with camp UI
                m_bulletinBoard.HideArchive();
				m_cashDisplay.Hide();
            }
        }
    }
	/// <summary>
	/// Destroys the plot object at once and unloads unused assets. The UI is restored and the music
	/// picked even when no plot object is held.
	/// </summary>
	private void OnPlayPlotDialogueFinish(){
		if(m_plotDialogue != null){
            DestroyImmediate(m_plotDialogue.gameObject);
            m_plotDialogue = null;
			Resources.UnloadUnusedAssets();
		}  
        //Show CampUI after plot finish
        //Show UI's singleton object player_icon for player plot
        m_bulletinBoard.ShowArchive();
		m_cashDisplay.Show();
        // Uses PlayRandomBGM rather than SetCampTimeAmbient, so the music follows the current
        // clock while the lighting stays as Initial set it.
        PlayRandomBGM();
	}
    
    /// <summary>
    /// Asks the opposite of the current save flag: if advance mode is on, it offers to go back to
    /// normal; otherwise it offers to switch to advance. The matching Decide method saves the
    /// answer.
    /// </summary>
    private void SwitchInstanceAdvanceMode(){
        if(m_st.m_hasSwitchToInstanceMode ){
            //ask to revert to normal mode
            GameObject selectDialogPrefab = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
            selectDialogPrefab.transform.parent = Camera.main.transform;
            selectDialogPrefab.transform.localPosition = new Vector3(0.0f,0.0f,700.0f);
            SelectDialog sd = selectDialogPrefab.GetComponent<SelectDialog>();
            if(sd != null){
                string questionString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Ask_Switch_To_Normal");
                string cancelString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
                string submitString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");

                sd.Show(questionString, cancelString, submitString, DecideSwitchToNormalMode);
                SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
                Ekho.PlaySound(soundSpecific.m_openWindowSE);
            }
        }else{
            GameObject selectDialogPrefab = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
            selectDialogPrefab.transform.parent = Camera.main.transform;
            selectDialogPrefab.transform.localPosition = new Vector3(0.0f,0.0f,700.0f);
            SelectDialog sd = selectDialogPrefab.GetComponent<SelectDialog>();
            if(sd != null){
                string questionString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Ask_Switch_To_Advance");
                string cancelString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
                string submitString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");

                sd.Show(questionString, cancelString, submitString, DecideSwitchToAdvanceMode);
                SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
                Ekho.PlaySound(soundSpecific.m_openWindowSE);
            }
        }
    }
    /// <summary>
    /// OnNPCActionEnd runs first for both answers, so the camp is restored even when the player
    /// answers No.
    /// </summary>
    private void DecideSwitchToNormalMode(SelectDialog.ButtonType buttonSelect){
        OnNPCActionEnd();
        if(buttonSelect == SelectDialog.ButtonType.ButtonTypeLeft){
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_closeWindowSE);
        }else{
            // Only the saved flag changes here; the NPC layout built in Preload is not rebuilt.
            m_st.m_hasSwitchToInstanceMode = false;
            m_st.SaveAdvanceModeSwitcher();
            Notify.Show("Notify_Normal_Mode",false);   
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_upgradeSuccessSE);
        }
    }
    private void DecideSwitchToAdvanceMode(SelectDialog.ButtonType buttonSelect){
        // Mirrors DecideSwitchToNormalMode: the action ends first, and only the non-left answer
        // sets and saves the flag.
        OnNPCActionEnd();
        if(buttonSelect == SelectDialog.ButtonType.ButtonTypeLeft){
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_closeWindowSE);
        }else{
            m_st.m_hasSwitchToInstanceMode = true;
            m_st.SaveAdvanceModeSwitcher();
            //Display Advance mode activated notify
            Notify.Show("Notify_Advance_Mode",false);  
            SoundSpecific soundSpecific = Hermes.GetSoundSpecific();
            Ekho.PlaySound(soundSpecific.m_upgradeSuccessSE);
        }
    }
    /// <summary>
    /// Each donate button shows a blocking indicator and starts a store purchase of its tier; the
    /// result callback hides the indicator one second later.
    /// </summary>
    public void OnL1Btn(){
        Notify.ShowWorkingBlocker();
        LorratoStoreAndroid.DonateL1(OnDonateSuccessL1);
    }
    public void OnL2Btn(){
        Notify.ShowWorkingBlocker();
        LorratoStoreAndroid.DonateL2(OnDonateSuccessL2);
    }
    public void OnL3Btn(){
        Notify.ShowWorkingBlocker();
        LorratoStoreAndroid.DonateL3(OnDonateSuccessL3);
    }
    /// <summary>
    /// On success an armor souvenir is granted after one second; on failure a tip is shown. Both
    /// paths hide the working blocker.
    /// </summary>
    private void OnDonateSuccessL1(bool isSuccess){
        if(isSuccess){
            Invoke("RewardSouvenirL1",1.0f);
        }else{
            Invoke("DonateUnsuccessful",1.0f);
        }
    }
    /// <summary>
    /// The random armor ID pair is added to storage when a save is loaded, and the addition ID is
    /// kept in m_tempReceivedAdditionID for the notify text.
    /// </summary>
    private void RewardSouvenirL1(){
        Notify.HideWorkingBlocker();
        string equipmentID = string.Empty;
        string additionID = string.Empty;
        DropLootHelper.GetRandomSouvenirArmor(ref equipmentID, ref additionID);
        //save it to player's storage
        if(m_st != null){
            m_st.AddEquipmentToStorage(equipmentID,additionID);
        }
        m_tempReceivedAdditionID = additionID;
        ShowReceiveSouvenirNotify();
    }
    /// <summary>
    /// Tier 2 result; it follows the same delayed flow as tier 1 but grants a weapon.
    /// </summary>
    private void OnDonateSuccessL2(bool isSuccess){
        if(isSuccess){
            Invoke("RewardSouvenirL2",1.0f);
        }else{
            Invoke("DonateUnsuccessful",1.0f);
        }
    }
    /// <summary>
    /// Same steps as RewardSouvenirL1, drawing a random weapon instead of armor.
    /// </summary>
    private void RewardSouvenirL2(){
        Notify.HideWorkingBlocker();
        string equipmentID = string.Empty;
        string additionID = string.Empty;
        DropLootHelper.GetRandomSouvenirWeapon(ref equipmentID, ref additionID);
        //save it to player's storage
        if(m_st != null){
            m_st.AddEquipmentToStorage(equipmentID,additionID);
        }
        m_tempReceivedAdditionID = additionID;
        ShowReceiveSouvenirNotify();
    }
    /// <summary>
    /// Tier 3 result; it follows the same delayed flow but grants a trinket.
    /// </summary>
    private void OnDonateSuccessL3(bool isSuccess){
        if(isSuccess){
            Invoke("RewardSouvenirL3",1.0f);
        }else{
            Invoke("DonateUnsuccessful",1.0f);
        }
    }
    /// <summary>
    /// Same steps as RewardSouvenirL1, drawing a random trinket.
    /// </summary>
    private void RewardSouvenirL3(){
        Notify.HideWorkingBlocker();
        string equipmentID = string.Empty;
        string additionID = string.Empty;
        DropLootHelper.GetRandomSouvenirTrinket(ref equipmentID, ref additionID);
        //save it to player's storage
        if(m_st != null){
            m_st.AddEquipmentToStorage(equipmentID,additionID);
        }
        m_tempReceivedAdditionID = additionID;
        ShowReceiveSouvenirNotify();
    }
    /// <summary>
    /// Shared failure path for all three tiers, run one second after the store reports failure.
    /// </summary>
    private void DonateUnsuccessful(){
        Notify.HideWorkingBlocker();
        ShowTipUnsuccessfulNotify();
    }
    private void ShowTipUnsuccessfulNotify(){
        Notify.Show("Tip_Unsuccessful",false);
    }
    /// <summary>
    /// The message is the Receive_Souvenir text, a blank line, and then the localized name keyed by
    /// the stored addition ID plus "_Name".
    /// </summary>
    private void ShowReceiveSouvenirNotify(){
        Ekho.PlaySound(Hermes.GetSoundSpecific().m_upgradeSuccessSE);
        string notifyString = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Receive_Souvenir");
        notifyString += System.Environment.NewLine;
        notifyString += System.Environment.NewLine;
        notifyString += Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.Equipment, GameDef.UsingLanguage, m_tempReceivedAdditionID + "_Name"); 
        Notify.ShowString(notifyString,false);
    }
    public delegate void OnUICloseDelegate();
}
