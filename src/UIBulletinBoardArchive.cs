using UnityEngine;
using System.Collections.Generic;

public class UIBulletinBoardArchive : MonoBehaviour
{
    public void Setup(List<string> dialogueIDs, UIBulletinBoardArchiveItem.ItemClickedDelegate itemClickedDelegate)
    {
        throw new System.NotImplementedException();
    }

    public void Show()
    {
        throw new System.NotImplementedException();
    }

    public void Hide()
    {
        throw new System.NotImplementedException();
    }
}

