using UnityEngine;
using System;
using UnityEngine.UI;

public class PlayerEffect : MonoBehaviour {

	private const int TimeDefaultCoins = 15;
	public bool IsEffectActive; // Активен ли эффект
	public bool IsSkillCoin;	// Это монетный эффект?
	private string xCountCoins;
	public int BonusCoins;
	public Text CountCoinsText;		// 1 навык - колличество монет текст..
	public int idEffect;			// ID эффекта
	public float Time;			// Время жизни эффекта
	public float tempTime;		// Временная переменная для вычитания времени
	public float AddMpRegen;
	public float AddHpRegen;
	public float fill;
	public float factor;
	public SlotManager SlotManagerScript;// Скрипт менеджера игры
	public Image ImageCooldown;		// Изображение иконки показывающий время жизни эффекта
	public GameObject gaObPlayerEffect;	// GameObject эффекта

	public int CountCoins{
		set{
			// The count is kept only as a B64X-encoded string; every read decodes and parses it
			// again.
			xCountCoins = B64X.Encode( value.ToString() );
		}
		get{
			return Convert.ToInt32( B64X.Decode( xCountCoins ) );
		}
	}

	void Awake () {
		SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
	}

	void Start () {
		gaObPlayerEffect = gameObject;
		// DoAnim runs every 0.05 s and subtracts factor, so fill empties in Time seconds. For
		// example, Time=10 gives 0.005 per tick, or 200 ticks.
		factor = 1f / Time * 0.05f;
	}

	// Запуск эффекта игрока
	public void StartPlayerEffect(){
		if(!IsSkillCoin){
			tempTime = Time;	// Новое время жизни эффекта
			fill = 1f;
			// The timer starts only once, so a restart resets fill and time without adding a
			// second timer.
			if (!IsEffectActive)
				InvokeRepeating("DoAnim", 0, 0.05f);	// Запуск анимации
			IsEffectActive = true;						// Флаг эффекта
			gaObPlayerEffect.SetActive(true);			// Включаем иконку эффекта
		} else {
			// Base count, e.g. Skill1=2 gives 8.
			CountCoins = 4 + 2 * SlotManagerScript.UserDataManagerScript.Skill1;
			CountCoinsText.text = CountCoins.ToString();
			SlotManagerScript.PlayerManagerScript.BonusGoldForSkill1 = CountCoins;
			// A restart replaces the running timer rather than adding a second one.
			CancelInvoke( "DoCoinTimer" );
			InvokeRepeating( "DoCoinTimer", 0, 1 );
			gaObPlayerEffect.SetActive(true);			// Включаем иконку эффекта
		}
	}

	// Остановить срабатывание эффекта игрока
	public void StopPlayerEffect(){
		if(IsEffectActive){
			ImageCooldown.fillAmount = 0;				// Заполнение иконки
			IsEffectActive = false;						// Отжимаем флаг
			CancelInvoke("DoAnim");						// Остановка таймера
			gaObPlayerEffect.SetActive(false);			// Выключение иконки бонуса
			SlotManagerScript.PlayerManagerScript.StopedPlayerEffect(idEffect);	// Отправляем ID эффекта на остановку
		}

		// The coin effect never sets IsEffectActive, so it is stopped here.
		if (IsSkillCoin) {
			CancelInvoke ("DoCoinTimer");				// Остановка таймера
			CountCoins = 0;
			CountCoinsText.text = null;
			SlotManagerScript.PlayerManagerScript.BonusGoldForSkill1 = CountCoins;
			gaObPlayerEffect.SetActive (false);			// Выключение иконки бонуса
		}
	}

	void Update () {
	}

	// Анимация эффекта
	private void  DoAnim(){
		// Paused ticks are skipped, so a pause lengthens the effect.
		if (!SlotManagerScript.PlayerManagerScript.IsGamePaused) {
			if (fill <= 0){
				StopPlayerEffect();
			}else{
				fill -= factor;
				ImageCooldown.fillAmount = fill;
			}
		}
	}

	private void DoCoinTimer(){
		if (!SlotManagerScript.PlayerManagerScript.IsGamePaused) {
			// Once the idle countdown hits zero, every tick resets the count to its base value.
			if( tempTime <= 0  ){
				CountCoins =  4 + 2 * SlotManagerScript.UserDataManagerScript.Skill1;
				CountCoinsText.text = CountCoins.ToString();
				SlotManagerScript.PlayerManagerScript.BonusGoldForSkill1 = CountCoins;
			} else {
				tempTime--;
			}	
		}
	}

	public void DoAddBonusCoin(){
		if (!SlotManagerScript.PlayerManagerScript.IsGamePaused) {
			// Restarts the idle countdown: 15 unpaused seconds of DoCoinTimer ticks.
			tempTime = TimeDefaultCoins;
			// The check comes before the +3, so the count can exceed maxCoins by up to 2 until the
			// next call clamps it.
			int maxCoins = ( 8 * SlotManagerScript.UserDataManagerScript.Skill1 ) + 4;
			if( CountCoins >=  maxCoins ){
				CountCoins = maxCoins;
				CountCoinsText.text = CountCoins.ToString();
				SlotManagerScript.PlayerManagerScript.BonusGoldForSkill1 = CountCoins;
			} else {
				CountCoins = CountCoins + 3;
				CountCoinsText.text = CountCoins.ToString();
				SlotManagerScript.PlayerManagerScript.BonusGoldForSkill1 = CountCoins;
			}
		}
	}
}
