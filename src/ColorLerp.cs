/*
 * Loops a UI Image's color back and forth between two colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorLerp : MonoBehaviour
{
    [SerializeField]
    private Color m_FromColor;
    [SerializeField]
    private Color m_ToColor;
    private Image m_Image;

    [SerializeField]
    private float m_AnimTime = 2f;

    void Start()
    {
        m_Image = GetComponent<Image>();
    }

    void Update()
    {
        if (!m_Image)
            return;

        // PingPong climbs from 0 to m_AnimTime and back, so the fraction runs 0 to 1 to 0. With 2
        // s, the color is halfway at t=1 and t=3, and a full cycle takes 4 s.
        m_Image.color = Color.Lerp(m_FromColor, m_ToColor, Mathf.PingPong(Time.time, m_AnimTime) / m_AnimTime);
    }
}
