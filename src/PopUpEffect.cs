/*
 * Fades a CanvasGroup in or out over m_EffectTime, starting from the current alpha so a Show
 * during a Hide reverses smoothly. While any fade runs the group takes input, and only a finished
 * fade-out disables it and clears Shown. With auto-hide, a finished fade-in waits m_HideAfter and
 * then fades out.
 */
using UnityEngine;
using System.Collections;

public class PopUpEffect : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	[SerializeField]
	private float m_EffectTime = 0.5f;

	[SerializeField]
	private bool m_AutoHide;
	[SerializeField]
	private float m_HideAfter = 0.5f;

	[SerializeField]
	private bool m_HideOnEnable;

	private bool m_Shown;
	public bool Shown { get { return m_Shown; } }

	private float m_StartTime;

	private Coroutine m_Animation;

	private void OnEnable()
	{
		if(m_HideOnEnable)
		{
			m_CanvasGroup.alpha = 0f;
			m_CanvasGroup.interactable = false;
			m_CanvasGroup.blocksRaycasts = false;
			m_Shown = false;
		}
	}

	public void Show()
	{
		if(m_Animation != null)
		{
			StopCoroutine(m_Animation);
		}

		m_Animation = StartCoroutine(Animate(m_CanvasGroup.alpha, 1f));
	}

	public void Hide()
	{
		if(m_Animation != null)
		{
			StopCoroutine(m_Animation);
		}

		m_Animation = StartCoroutine(Animate(m_CanvasGroup.alpha, 0f));
	}

	private IEnumerator Animate(float lerpFrom, float lerpTo)
	{
		m_StartTime = Time.time;
		m_Shown = true;

		m_CanvasGroup.interactable = true;
		m_CanvasGroup.blocksRaycasts = true;

		while(m_StartTime + m_EffectTime >= Time.time)
		{
			// Uses the fraction of elapsed time: with a 0.5 s effect and 0.25 s passed, a fade
			// from 0 to 1 gives alpha 0.5. Once the time is up the loop ends and alpha snaps to
			// the target.
			m_CanvasGroup.alpha = Mathf.Lerp(lerpFrom, lerpTo, (Time.time - m_StartTime) / m_EffectTime);
			yield return null;
		}

		m_CanvasGroup.alpha = lerpTo;

		if(lerpTo == 0f)
		{
			m_CanvasGroup.interactable = false;
			m_CanvasGroup.blocksRaycasts = false;
			m_Shown = false;
		}
		else if(m_AutoHide)
		{
			yield return new WaitForSeconds(m_HideAfter);

			if(m_Animation != null)
			{
				StopCoroutine(m_Animation);
			}

			m_Animation = StartCoroutine(Animate(m_CanvasGroup.alpha, 0f));
		}
	}
}
