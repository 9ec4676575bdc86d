/*
 * Declares Show, Hide and Close operations for an implementing UI element.
 */
using UnityEngine;

public interface IUIBase<T> 
{
    void Show();
	void Hide();
	void Close();
}
