/*
 * Serializable data for one power-up: pref name, type, stars, bought and enabled flags, and its
 * buy button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

#region Power Up
[System.Serializable]
public class PowerUp
{
	public string playerPrefName = string.Empty;
	public PowerUpType powerUpType;
	public Texture tex;
	public int stars;
	public bool bought;
	public bool enabled;
	public Button buttonBuy;
	public Text buttonBuyText;
}
#endregion Power Up
