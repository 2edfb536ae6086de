/*
 * Tab selection contract: set or read the selected index, and react to a selection.
 */
using UnityEngine;

public interface ITabSelectListener
{
    void SetSelect(int index);

    void OnTabSelected(int index);

    int GetSelect();
}
