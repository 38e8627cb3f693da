using UnityEngine;
using System.Collections.Generic;

public class UIInvGrid : MonoBehaviour
{
    public void SetDisplayingEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void SetDisplayingEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate, SaveCharacter displayingCharacter)
    {
        throw new System.NotImplementedException();
    }

    public void SetDisplayingTradeEquipment(Equipment eq, UIStorageBody.ShowEquipItemDialogDelegate showEquipItemDialogDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void Clear()
    {
        throw new System.NotImplementedException();
    }
}

