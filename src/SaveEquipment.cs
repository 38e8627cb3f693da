/// <summary>
/// One piece of equipment in the player's storage.
/// </summary>
public class SaveEquipment
{
    public string m_equipmentID = string.Empty;

    public string m_additionID = string.Empty;
}
