/// <summary>
/// The best clear of one section: its time (0 = not cleared) and how many units were steered by hand.
/// </summary>
public class SaveRecord
{
    public int m_recordTime;

    public int m_recordManualUnitCount;
}
