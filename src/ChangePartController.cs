/*
 * Moves a selection arrow between body-part positions on up and down steps, wrapping at both ends,
 * and posts the task header for the selected part. A normal step tweens the arrow; when the tween
 * ends, OnMoveComplete sends ChangeCurrentPart with the new index and raises OnChanged. A wrapping
 * step changes the index without moving the arrow and raises OnCicleChange. SetCiclePos snaps the
 * arrow to the stored index.
 */
using System;
using UnityEngine;
using GEvents;

[ComponentDescription(Name = "Change Body Part Controller", WorkingScene = "scene-01")]
public class ChangePartController : ComponentBase
{
	public EventPoint OnCicleChange = new EventPoint();
	public EventPoint OnChanged = new EventPoint();
	public EventPoint OnPartSelect = new EventPoint();
	public GameObject HorizontalArrow;
	public Transform[] PartPositions;
	public string[] TaskHeaders;
	
	/// <summary>
	/// Indexes both PartPositions and TaskHeaders, so TaskHeaders needs at least as many entries as
	/// PartPositions.
	/// </summary>
	private int				m_currentPosition;
	
	[EventHandler]
	void OnMashaHided(Page.StartTellerIsDone ev)
	{
		ServiceText.SetTaskText msg = new ServiceText.SetTaskText();
		msg.Text = TaskHeaders[m_currentPosition].ToUpper();
		ActionEvent<ServiceText.SetTaskText>.Call(msg);
	}
	
	void PartUp()
	{
		int pos = m_currentPosition - 1;
		
		if(pos >= 0)
		{
			iTween.MoveTo(HorizontalArrow, Utils.Hash("position", PartPositions[pos].position, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "OnMoveComplete", "oncompletetarget", gameObject));
			m_currentPosition = pos;
			OnPartSelect.Raise(gameObject);
		}
  		else
			{
				// Stepping up from 0 wraps to the last slot; with 4 positions the index becomes 3.
				m_currentPosition = PartPositions.Length - 1;
				OnCicleChange.Raise(HorizontalArrow);
			}
		
		ServiceText.SetTaskText msg = new ServiceText.SetTaskText();
		msg.Text = TaskHeaders[m_currentPosition].ToUpper();
		ActionEvent<ServiceText.SetTaskText>.Call(msg);
	}
	
	void PartDown()
	{
		int pos = m_currentPosition + 1;
		
		if(pos < PartPositions.Length)
		{
			iTween.MoveTo(HorizontalArrow, Utils.Hash("position", PartPositions[pos].position, "time", 0.25f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "OnMoveComplete", "oncompletetarget", gameObject));
			m_currentPosition = pos;
			OnPartSelect.Raise(gameObject);
		}
    else
			{
				m_currentPosition = 0;
				OnCicleChange.Raise(HorizontalArrow);
			}
		
		ServiceText.SetTaskText msg = new ServiceText.SetTaskText();
		msg.Text = TaskHeaders[m_currentPosition].ToUpper();
		ActionEvent<ServiceText.SetTaskText>.Call(msg);
	}
	
	void SetCiclePos()
	{
		HorizontalArrow.transform.position = PartPositions[m_currentPosition].position;
	}
	
	void OnMoveComplete()
	{
		gameObject.SendMessage("ChangeCurrentPart", m_currentPosition);
		OnChanged.Raise(gameObject);
	}
}
