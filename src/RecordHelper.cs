using UnityEngine;

public static class RecordHelper {

	public static int GeneralStandardClearTime = 1000;
	
	public static float BounsRatePerManual = 0.1f;
	
	/// <summary>
	/// Calculates the score by SaveRecord.
	/// </summary>
	/// <returns>The score.</returns>
	/// <param name="saveRecord">SaveRecord. If null return 0.</param>
	/// <param name="standardTime">Standard time.</param>
	public static int CalculateScore(SaveRecord saveRecord,int standardTime){
		if(saveRecord == null || saveRecord.m_recordTime == 0){
			return 0;
		}
		return (int)((float)GeneralStandardClearTime*(float)standardTime/saveRecord.m_recordTime*(1f+(BounsRatePerManual*saveRecord.m_recordManualUnitCount)));
	}
	
	/// <summary>
	/// Calculates the score.
	/// </summary>
	/// <returns>The score.</returns>
	/// <param name="time">Time.</param>
	/// <param name="manualUnitCount">Manual unit count.</param>
	/// <param name="standardTime">Standard time.</param>
	public static int CalculateScore(int time,int manualUnitCount,int standardTime){
		if(time == 0){
			return 0;
		}
		return (int)((float)GeneralStandardClearTime*(float)standardTime/time*(1f+(BounsRatePerManual*manualUnitCount)));
	}

	/// <summary>
	/// Calculates the rank.
	/// </summary>
	/// <returns>Ranking count.</returns>
	/// <param name="score">Score.</param>
	public static int CalculateRank(int score){
		if(score == 0){
			return 0;
		}else if(score < 1000){
			return 1;
		}else if(score < 1200){
			return 2;
		}else{
			return 3;
		}
	}

	/// <summary>
	/// Calculates the score sum by SaveTrunk.
	/// 
	/// Iterrates SaveTrunk record, If any record time is not zero, total score be added.
	/// 
	/// Fetches SectionData from chapterCollection, uses advanced standard clear time.
	/// 
	/// </summary>
	/// <returns>Total score.</returns>
	/// <param name="st">SaveTrunk.</param>
	/// <param name="chapterCollection">Chapter collection.</param>
	public static int CalculateScoreSum(SaveTrunk st,ChapterCollection chapterCollection){
		int totalScore = 0;
		//Main
		for(int i =1;i<=7;i++){
			for(int j=0;j<=4;j++){
				SaveRecord sr = st.GetRecord(ChapterCollection.LineType.Main,i,j);
				// Only cleared records, meaning those with a positive time, add to the total.
				if(sr.m_recordTime>0){
					// Section data is 1-based, while save records are 0-based, so j+1 is used
					// here.
					SectionData sd = chapterCollection.GetSectionData(ChapterCollection.LineType.Main,i,j+1);
					totalScore += RecordHelper.CalculateScore(sr, (int)sd.AdvanceStandardClearTime());
				}
			}
		}
		//Sub
		for(int i =0;i<=3;i++){
			for(int j=0;j<=4;j++){
				SaveRecord sr = st.GetRecord(ChapterCollection.LineType.Sub,i,j);
				if(sr.m_recordTime>0){
					SectionData sd = chapterCollection.GetSectionData(ChapterCollection.LineType.Sub,i,j+1);
					totalScore += RecordHelper.CalculateScore(sr, (int)sd.AdvanceStandardClearTime());
				}
			}
		}
		return totalScore;
	}
}
