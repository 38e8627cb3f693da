using UnityEngine;
using System.Collections.Generic;

public class UIStorageBody : MonoBehaviour
{
    public delegate void ShowEquipItemDialogDelegate(Equipment eq);
}

