/*
 * Shows each tutorial at most once. CheckAndRunTutorial accepts indexes 0 to 63, marks and saves
 * that index's flag, and then creates its prefab. It returns true only when the flag was newly
 * set.
 */
using UnityEngine;

public class TutoHelper
{
    public static bool CheckAndRunTutorial(int index)
    {
        if (index < 0 || index >= 64)
        {
            return false;
        }

        SaveTrunk save = SLWiz.GetSave();
        if (!save.m_tutorialFlags[index])
        {
            save.m_tutorialFlags[index] = true;
            // The flag is saved before loading, so a prefab that fails to load is not retried
            // later.
            save.SaveTutorialProgress();

            // The prefab name is the path plus the index; for example, index 3 loads
            // ResourcePath.TutorialObject + "3".
            GameObject resource = UnityEngine.Object.Instantiate(Resources.Load(ResourcePath.TutorialObject + index.ToString())) as GameObject;
            if (resource != null)
            {
                resource.transform.parent = Camera.main.transform;
                resource.transform.localPosition = new Vector3(0, 0, 500);
            }

            return true;
        }

        return false;
    }
}
