/*
 * Runs a slot machine screen. It keeps the player's balance and the pending win, and turns the
 * spin, stop, auto, bet, line and overlay buttons into calls on the Slot component. It also reacts
 * to the static events Slot raises as reels land and lines pay. A paid spin takes the total bet
 * first, while free spins cost nothing. Computed line wins feed LastWin and a per-symbol animation
 * cache, which OnLineWinDisplayed turns into frames, animations and sounds. SlotTurnEnd then
 * reopens the controls and branches into the bonus game, the start or tally of free games, or the
 * next auto spin. A WinSymbolIndex other than -1 marks free-game mode everywhere, and balance,
 * lines, bet and the bonus counter persist through ObscuredPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class SlotManagerScript : MonoBehaviour
{
    /// <summary>
    /// A spin's winnings are not added here straight away. They wait in LastWin until the player
    /// takes them, the next spin starts, or a bonus or free-game transition banks them.
    /// </summary>
    public ObscuredInt Credits; //Количество денег
    /// <summary>
    /// Sum of every line win computed for the current spin. The 2x mini-game is seeded with this
    /// amount, and moving it into Credits resets it to zero.
    /// </summary>
    public ObscuredInt LastWin; //За предыдущий стоп слота, выиграно денег
	public GameObject ShowedMiniGame; //Созданная мини-игра, для банкинга и удваивания
	public GameObject PayTablePrefab; //Префаб выигрышной таблички
	public GameObject MultipleGamePrefab; //Префаб мини-игры с удваиванием
	public GameObject SymbolInstantiate; //Созданный анимированный символ
	public GameObject[] BackFramePoints;//Набор разных анимаций задних кадров
	public GameObject[] WinBoxPrefab; //Набор всяких рамок - квадратов, которые массово призодят в выигрышные символы
	public GameObject[] WinFrameSmallPrefab; //Набор префабов для создания обьекта - рамки, где отображается выигрышная сумма + строка
	public GameObject WinFrameInstantiate; //Презактриваем объект для создания задней рамки символа и выигрышную рамку подложку
	/// <summary>
	/// Incremented on each spin press and saved with the balance. When it reaches 80 outside free
	/// games, the spin is flagged to end in the bonus game and the counter restarts at 0. A fresh
	/// install starts it at 40, so the first bonus comes on the 40th spin, when the counter goes
	/// 41, 42 … 80.
	/// </summary>
	public int QtySpinBonusGame; //Счётчик вращений до бонусной игры
	/// <summary>
	/// Highest scatter count reported this spin by OnScatterSymbolHit. OnSpinBegin resets it, and
	/// OnReelLand reads it to pick the rising scatter sound.
	/// </summary>
	public int QtyScatterWin; //Количество выигравших скаттер символов
	public int QtyBonusWin; //Количество выигравших бонусных символов
	public GameObject WinFrameSmallInstantiate; //Созданная маленькая выигрышная рамка
	public int FeatureWin; //Сумма выигранных денег за каждый спин в бонус-игре
	public int CountFreeGame; //Количество бесплатных игр
	public int QtyFreeGamesPlayed; //Количество сыгранных бесплатных игр
	/// <summary>
	/// StartFreeGame sets this to 1, and it goes back to -1 when free games end. While it is not
	/// -1, spins are not charged, the bonus counter cannot fire, wins also add to FeatureWin and
	/// back frames are tinted grey.
	/// </summary>
	public int WinSymbolIndex = -1; //Не -1, если идут бесплатные игры
	public GameObject[] BackgroundFreeGameImage; //Фоны, затемняемые на время бесплатных игр
	/// <summary>
	/// Reel 0–4 and visible row 0–2 found by CalcWinLineAndWinReel. A value of -1 means the symbol
	/// was not in the visible rows.
	/// </summary>
	public int WinReel; //Ряд выигравшего символа
	public int WinLine; //Строка выигравшего символа
	/// <summary>
	/// Set when three or more scatters are reported. Cleared at every spin press and read by
	/// SlotTurnEnd.
	/// </summary>
	private bool NeedStartFreeGame; //Надо запукать бесплатную игру?
	private bool NeedStartBonusGame; //Надо запускать выбор монет?
	/// <summary>
	/// Keeps SlotTurnEnd to one run per spin, because both OnSpinDoneNoWins and later win display
	/// cycles can start it. PressSpinButton clears it.
	/// </summary>
	private bool IsRunSlotTurnEnd; //Если True - то конец одного вращения
	public Image PanelFreeGame; //Панелька с надписью FREE GAMES: количество раз
	public GameObject StartBonusGameDialog; //эффект начала получения награды
	public GameObject StartBonusGameDialogInstance; //Созданный диалог начала бонусной игры
	public GameObject Canvas; //Канвас

	public Text CreditsText; //Кол бабла
	public Text CountLinesText; //Число линий
	public Text TotalBetText; //Общая ставка
	public Text BetPerLineText; //Ставка на одну линию
    public Text CurrentStatusText; //Сообщения
    public Text LastWinText; //Сколько выиграл
	public Text QtyFreeGameText; //Панелька с надписью FREE GAMES: количество раз
	public Text SpinButtonText; //Надпись на кнопке SPIN / TAKE

	/*Кнопки, на нажатие которых игрок видит анимацию нажатия, и после отпускания клавиш проигрывается одно из событий*/
    public Button GetCreditsButton; //Получить бабло
	public Button SpinButton; //Запуск вращения слота
	public Button StopButton; //Остановить вращение слота
	public Button LinePlusButton; //Увеличить линию
	public Button LineMinusButton; //Уменьшить линию
	public Button BetPerLinePlusButton; //Увеличить ставку
	public Button MaxBetButton; //Максимальная ставка
	public Button BetPerLineMinusButton; //Уменьшить ставку
	public Button PayTableButton; //Просмотреть таблицу выигрышей
	public Button AutoSpinButton; //Автоматическое вращение
	public Button StopAutoSpinButton; //Отмена автоматического вращения
	public Button Multiply2XButton; //Запуск игры 2x
	public Button SoundOnButton; //Кнпка Sound включения
	public Button SoundOffButton; //Кнопка Sound отключения
	public List<CachWinSymbols>CachWinAnimationList; //Кэширование всех выигрышных анимаций
	public List<GameObject>AnimationList; //Логгирование вставленных анимационных обьектов
	public List<GameObject> LineBackList; //Логгирование вставленных анимационных подножек
	public List<GameObject> BackSymbolList; //Логгирование вставленных анимационных рамок
	public AudioClip SoundButtonClick; //Звуки - нажатие кнопки
	public AudioClip SoundOneSpinCompleted; //на один шаг прокрута символа
	public AudioClip SoundMoney; //Звук счета монет при остановке
	public AudioClip SoundCardMove; //Звук аплодисментов, игра окончена
	public AudioClip SoundStartFreeGame; //Старт бесплатной игры
	public AudioClip SoundEndFreeGame; //Конец бесплатной игры
    private AudioSource SoundSpin; //Вращение слота
    private AudioSource SoundSymbolWin; //Анимированный символ
    public AudioClip SoundStartAutoGame; //Звук включения автоматической игры
    public AudioClip SoundStopAutoGame; //Звук выключения автоматической игры
	public AudioClip ProcScatter1; //Первый скаттер
	public AudioClip ProcScatter2; //Второй скаттер
	public AudioClip ProcScatter3; //Третий скаттер
	public AudioClip ProcScatter4; //Четвертый скаттер
	public AudioClip ProcScatter5; //Пятый скаттер
	public bool isSoundMute; //Флаг включения или выключения звуков
	public AudioSource SoundBackground; //Фоновая музыка
	private AudioSource SoundBackgroundFreeGame; //Аудио эффекты бесплатной игры
	private AudioSource SoundBackgroundFree2Game; //Фоновая музыка бесплатной игры
	private AudioSource SoundClockTick; //Зацикленный звук тиканья при остановке
	private bool AutoSpinMode; //Режим автоматического запуска слотов
	/// <summary>
	/// Lets OnLineWinDisplayed build the cached win animations only on its first call after a line
	/// win is computed. OnLineWinComputed and PressSpinButton clear it.
	/// </summary>
	private bool IsCreatedWinAnimation; //Флаг, что создали выигрышные анимации
	[HideInInspector]
	public Slot slot;
	public GameObject MenuFreeGamePrefab; //Префаб показываемого символа Free Game
	public GameObject ShowedFreeGameMenu; //Созданный префаб показываемого символа Free Game
	/// <summary>
	/// The panel's starting x, recorded on its first show so HidePanelFreeGame can slide it back. A
	/// value of 0 means nothing has been recorded yet.
	/// </summary>
	private float PanelFreeGameHidePosX; //Позиция по горизонтали для панельки с надписью FREE GAMES: количество раз
	public GameObject BonusGamePrefab; //Префаб бонусной игры
	public GameObject BonusGameInstance; //Созданная бонусная игра
	private bool BonusGameRunning; //Если True - то запущена бонусная игра
	/// <summary>
	/// Limits the cross-game banner to one request per spin. PressSpinButton clears it and the
	/// first win display sets it.
	/// </summary>
	private bool NeedReload_AdsSystem_Manager; //нужно перезагзрузить рекламу
	/// <summary>
	/// Granted only once, by LoadCredits on a first run.
	/// </summary>
	private readonly ObscuredInt START_QTY_MONEY = 2000; //количество монет для старта - в начале -одноразово

	/// <summary>
	/// Resets the per-session state, binds audio sources, then loads saved settings and fills the
	/// labels. LoadCredits and the label setters must come after slot is fetched, because they read
	/// and write slot.refs.credits.
	/// </summary>
	void Start ()
	{	
        Credits = 0; //Количество денег
        LastWin = 0; //За предыдущий стоп слота, выиграно денег
        FeatureWin = 0; //Сумма выигранных денег за каждый спин в бонус-игре
        ShowedMiniGame = null; //Созданная мини-игра
        AutoSpinMode = false; //Режим автоматического запуска слотов
		QtyScatterWin = 0;
		QtyBonusWin = 0;
		WinSymbolIndex = -1;
        NeedStartFreeGame = false; //Флаг - Надо запукать бесплатную игру
        NeedStartBonusGame = false; //Флаг - Надо запускать выбор монет
        IsRunSlotTurnEnd = false;
        WinReel = -1;
        WinLine = -1;
        QtyFreeGamesPlayed = 0;
        IsCreatedWinAnimation = false; //Флаг, что создали выигрышные анимации
        BonusGameRunning = false; //Если True - то запущена бонусная игра
        NeedReload_AdsSystem_Manager = false; //нужно перезагзрузить рекламу
        BonusGameInstance = null; //Созданная бонусная игра

		AnimationList = new List<GameObject>();
        LineBackList = new List<GameObject>();
        BackSymbolList = new List<GameObject>();
		CachWinAnimationList = new List<CachWinSymbols>();
        slot = GetComponent<Slot>();
        PanelFreeGameHidePosX = 0;
		// The AudioSources on this object are told apart only by their priority value. A source
		// whose priority matches none stays unused, and if two share a value the later one in the
		// array is kept.
		AudioSource[] src = this.GetComponents<AudioSource>();
		foreach (AudioSource a in src)
		{
			if (a.priority == 128) //Вращение слота
			{
				SoundSpin = a;
			}
			if (a.priority == 130) //Анимированный символ
			{
				SoundSymbolWin = a;
			}
            //Аудио эффекты бесплатной игры
            if (a.priority == 131)
            {
                SoundBackgroundFreeGame = a;
            }

			//Зацикленный звук тиканья при остановке
			if (a.priority == 132)
			{
				SoundClockTick = a;
			}
            //Фоновая музыка
            if (a.priority == 133)
            {
                SoundBackground = a;
            }
            //Фоновая музыка бесплатной игры
            if (a.priority == 134)
            {
                SoundBackgroundFree2Game = a;
            }

        }
		
        // Auto mode starts off, so only the Auto button is visible at first.
        AnimationHideControl(StopAutoSpinButton);
		
		//Загружаем настройки и запускаем проигрывание музыки
		LoadCredits();
		SetCountLinesText();
        SetBetPerLineText();
        SetTotalBetText();
        SetCreditsText();
        SetStatusMultiply2XButton(false);
		CheckStatusSoundButtons();
		PlaySoundBackground();

	}
	
    void OnDestroy()
    {
    
    }

	//Количество монет игрока в верхнем левом углу
	void SetCreditsText()
	{
        // Every label setter returns silently when its Text is unassigned, so any label can be
        // left out of the scene.
        if (CreditsText == null)
            return;
        CreditsText.text = Credits.ToString();
    }

	//Общая ставка
    void SetTotalBetText()
    {
        if (TotalBetText == null)
            return;
        TotalBetText.text = slot.refs.credits.totalBet().ToString();
    }

	//Ставка на одну линию
    void SetBetPerLineText()
    {
        if (BetPerLineText == null)
            return;
        BetPerLineText.text = slot.refs.credits.betPerLine.ToString();
    }

	//Число линий
    void SetCountLinesText()
    {
        if (CountLinesText == null)
            return;
        CountLinesText.text = slot.refs.credits.linesPlayed.ToString();
    }

	//Сообщения связанные с игрой
    void SetCurrentStatusText(string Value)
    {
        if (CurrentStatusText == null)
            return;
        CurrentStatusText.text = Value;
    }

	//Последний выигрыш
    public void SetLastWinText()
    {
        if (LastWinText == null)
            return;
        LastWinText.text = LastWin.ToString();
    }

    //Панелька с надписью FREE GAMES: количество раз
	void SetQtyFreeGameText()
	{
        if (QtyFreeGameText == null)
            return;
        QtyFreeGameText.text = CountFreeGame.ToString();
    }

	//показываем кнопку TAKE, взятия денег и включаем умножители - 2х или 4х или прячем кнопку TAKE и умножители выключаются (ставка на одну линию умножается на 2)
    void SetStatusMultiply2XButton(bool visible)
    {

        // The spin button doubles as TAKE. While the 2x button is visible, pressing it banks
        // LastWin through PressSpinButton before the next spin starts.
        if (visible == true)
        {
            if (SpinButtonText != null)
                SpinButtonText.text = "TAKE";
			Multiply2XButton.gameObject.SetActive(true);
        }
        else
        {
			if (SpinButtonText != null)
                SpinButtonText.text = "SPIN";
			Multiply2XButton.gameObject.SetActive(false);
        }
    }
	
	//то с автоматическим запуском слота, действия те же, что и ниже при PressSpinButton
	public void PressAutoSpinButton()
	{
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;
			
		PlayAudioClipShot(SoundStartAutoGame);
		AnimationShowControl(StopAutoSpinButton);
		AnimationHideControl(AutoSpinButton);
		// Flips the flag. From the normal state, where auto is off and this button is shown, that
		// turns auto play on before the first spin.
		AutoSpinMode = !AutoSpinMode;
       PressSpinButton();
	}
	
	/// <summary>
	/// Every automatic respin goes through this short delay, so the next spin starts 0.1 s after
	/// the previous turn settles.
	/// </summary>
	private IEnumerator PressSpinButtonCoroutine()
	{
		yield return  new WaitForSeconds(0.1f); 
	    PressSpinButton();
	}
	
	//Крутим слот. Если счетчик (свойство QtySpinBonusGame) накрутил до 80, то запускаем бонусную игру в выигранными монетами
	public void PressSpinButton()
    {
		// The order matters. The pending win is banked before CheckAllowedBet, so the bet is
		// trimmed against the new balance. The cache is cleared before slot.spin, so
		// OnLineWinComputed fills it only with this spin's symbols.
		if (BonusGameRunning == true)
			return;
			
        // Reset once per spin, which reopens the win animation build, the banner request and
        // SlotTurnEnd for the coming turn.
        WinReel = -1;
        WinLine = -1;
        IsCreatedWinAnimation = false;
        NeedReload_AdsSystem_Manager = false;
        if (AutoSpinMode == false)
            PlaySoundsButtonClick();
        StopSoundClockTick();
        SetStatusMultiply2XButton(false);

        if (AutoSpinMode && StopAutoSpinButton != null)
            AnimationEnableControl(StopAutoSpinButton);

        // A free-game menu left on screen, such as the end-of-free-games summary from
        // AnimatedFreeGameSymbols, slides away. HideFreeGameMenu also sets WinSymbolIndex to -1
        // after 0.6 s.
        if (ShowedFreeGameMenu != null)
        {
            StartCoroutine(HideFreeGameMenu());
            if (!SoundBackground.isPlaying)
                PlaySoundBackground();
        }

        NeedStartFreeGame = false;
        NeedStartBonusGame = false;
        IsRunSlotTurnEnd = false;
        // Counted on every press, paid or free. For example, a counter at 79 becomes 80 here, and
        // this spin is flagged to end in the bonus game.
        QtySpinBonusGame += 1;
        if (QtySpinBonusGame >= 80)
        {
            // During free games the counter keeps growing past 80 without a reset, so the bonus
            // fires on the first paid spin after free games end.
            if (WinSymbolIndex == -1)
            {
                NeedStartBonusGame = true;
                QtySpinBonusGame = 0;
            }
        }
        // Collects a pending win first; this is the TAKE path of the spin button.
        if (LastWin != 0)
        {
		    Credits += LastWin;
            LastWin = 0;
            PlayAudioClipShot(SoundMoney);
            SetCreditsText();
		    SetLastWinText();
        }
        // May lower the bet per line so that the total bet fits the balance checked just below.
        CheckAllowedBet();
        CachWinAnimationList.Clear();
        // On a paid spin the bet is taken and saved before slot.spin, so the stored balance
        // already excludes it. With too little credit no spin starts and only a log line is
        // written.
        if (WinSymbolIndex == -1)
        {
            if (Credits >= slot.refs.credits.totalBet())
            {
                Credits -= slot.refs.credits.totalBet();
                ObscuredPrefs.SetBool("isContinueAllow", true);
                SaveCredits();
                OnSpinBegin();
                slot.spin(true);
            }
			else
				Debug.Log("А бабла то нету!");
        }
        else
        {
            // A free spin is not charged. CountFreeGame counts down toward 0, where
            // AnimatedFreeGameSymbols ends free mode, while QtyFreeGamesPlayed counts up for the
            // final summary.
            if (CountFreeGame > 0)
            {
                CountFreeGame -= 1;
                SetQtyFreeGameText();
            }
			
			QtyFreeGamesPlayed += 1;
			OnSpinBegin();
            slot.spin(true);
        }
        SetCreditsText();
    }

	//Если вдруг закончилсь деньги у игрока, то ставку упрощаем, чтобы можно было еще крутить слот
    void CheckAllowedBet()
    {
        // Steps the bet per line down until the total fits the balance, running at most betPerLine
        // - 1 times. With betPerLine 5 it tries up to four decrements. The line count is never
        // reduced, so the total can still exceed Credits afterwards, and then the paid spin does
        // not start.
        if (slot.refs.credits.totalBet() > Credits)
        {
            for (int i = 1, bet = slot.refs.credits.betPerLine; i < bet; i++)
            {
                slot.refs.credits.decBetPerLine();
                if (slot.refs.credits.totalBet() <= Credits)
                    break;
            }
        }
        SetBetPerLineText();
        SetTotalBetText();
    }

	//Остановка вращения слота по кнопке stop
    public void PressStopButton()
    {
        if (ShowedMiniGame != null)
            return;

        PlaySoundsButtonClick();
        // A manual stop always ends auto mode and swaps the Auto and StopAuto buttons back.
        if (AutoSpinMode == true)
            AutoSpinMode = false;
        // The Auto and StopAuto buttons are swapped back even when auto mode was already off.
        AnimationShowControl(AutoSpinButton);
        AnimationHideControl(StopAutoSpinButton);
        // OnSpinBegin runs again here: it resets scatter counts, clears win visuals and restarts
        // the reel sound before slot.spin(false) slows the reels.
        OnSpinBegin();
        //уменьшаем скорость вращения каждого ряда по очереди - первый , потом второй и т.д.
        slot.spin(false);

        SetCreditsText();
    }

	//приостановка автоматического вращения с остановкой на одном символе
    public void PressStopAutoButton()
    {
		// Unlike PressStopButton, this brakes the reels only while the slot is still spinning.
		// Otherwise it just ends auto mode, and SlotTurnEnd then schedules no further spin.
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;
			
		PlayAudioClipShot(SoundStopAutoGame);
        if (AutoSpinMode == true)
            AutoSpinMode = false;

		AnimationShowControl(AutoSpinButton);
		AnimationHideControl(StopAutoSpinButton);
		
		//если вращение продолжается, то останавливаем его
		if (slot.state == SlotState.spinning)
		{
            OnSpinBegin();
            slot.spin(false); //тормозим вращение каждого ряда
        }
        SetCreditsText();
    }

	/// <summary>
	/// Line count changes are not checked against Credits here. CheckAllowedBet trims the bet per
	/// line at the next spin instead.
	/// </summary>
	public void PressLinePlusButton()
    {
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;

		PlaySoundsButtonClick();

        slot.refs.credits.incLinesPlayed();

        SetCountLinesText();
        SetTotalBetText();
    }
	
    public void PressLineMinusButton()
    {
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;

        PlaySoundsButtonClick();

        slot.refs.credits.decLinesPlayed();

        SetCountLinesText();
        SetTotalBetText();
    }
	
    public void PressBetPerLinePlusButton()
    {
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;

        PlaySoundsButtonClick();

        slot.refs.credits.incBetPerLine();

        // If the raised bet no longer fits the balance, the bet wraps back to 1 at index 0 rather
        // than stopping at its highest affordable value.
        if (slot.refs.credits.totalBet() > Credits)
        {
            slot.refs.credits.betPerLine = 1;
            slot.refs.credits.betPerLineIndex = 0;
        }

        SetBetPerLineText();
        SetTotalBetText();
    }
	
	/// <summary>
	/// Clears any win display, then writes fixed values straight into the credits object. They are
	/// not checked against Credits here, so CheckAllowedBet lowers the bet per line on the next
	/// spin if needed.
	/// </summary>
	public void PressMaxBetButton()
    {
		if (BonusGameRunning == true)
			return;
            
        PlaySoundsButtonClick();
        slot.refs.lines.hideLines();
		ClearList(AnimationList);
        ClearList(LineBackList);
        ClearList(BackSymbolList);
        slot.refs.wins.pauseWins();

        slot.refs.credits.betPerLine = 100;
        slot.refs.credits.betPerLineIndex = 11;
        slot.refs.credits.linesPlayed = 20;

        SetCountLinesText();
        SetBetPerLineText();
        SetTotalBetText();
    }
	

    public void PressBetPerLineMinusButton()
    {
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;

        PlaySoundsButtonClick();

        slot.refs.credits.decBetPerLine();

        SetBetPerLineText();
        SetTotalBetText();
    }
	
    //Показываем таблицу выигрыша
    public void PressPayTableButton()
    {
		// While ShowedMiniGame holds the pay table, most other handlers return early. The non-2x
		// branch of HideCurrentMiniGame later restores the buttons this method disables or hides.
		if (BonusGameRunning == true)
			return;
		if (ShowedMiniGame != null)
			return;

        PlaySoundsButtonClick();
        slot.refs.lines.hideLines();
		ClearList(AnimationList);
        ClearList(LineBackList);
        ClearList(BackSymbolList);
        slot.refs.wins.pauseWins();
        if (ShowedFreeGameMenu != null)
            StartCoroutine(HideFreeGameMenu());

        AnimationDisableControl(BetPerLinePlusButton);
        AnimationDisableControl(MaxBetButton);
        AnimationDisableControl(LinePlusButton);
        AnimationDisableControl(AutoSpinButton);
        AnimationDisableControl(StopAutoSpinButton);
        AnimationHideControl(PayTableButton);
        AnimationHideControl(StopButton);
        AnimationDisableControl(Multiply2XButton);
        AnimationDisableControl(SpinButton);
        AnimationDisableControl(GetCreditsButton);

        // Added under Canvas and moved to the last sibling, so it draws above the other UI.
        ShowedMiniGame = Instantiate(PayTablePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        ShowedMiniGame.transform.SetParent(Canvas.transform);
        ShowedMiniGame.transform.localPosition = new Vector3(0, 0, 0);
        ShowedMiniGame.transform.localScale = new Vector3(1.02f, 1, 1);
        ShowedMiniGame.transform.SetAsLastSibling();
        ShowedMiniGame.GetComponent<PayTableController>().ShowFirstPage();
    }

	//Запускаем удвоение выигрыша
    public void Press2xButton()
    {
		// The win is not moved to Credits here. It stays in LastWin as the stake until
		// HideCurrentMiniGame replaces it with the mini-game's Bonus.
		if (BonusGameRunning == true)
			return;

        PlaySoundsButtonClick();
        StopSoundClockTick();
        if (ShowedFreeGameMenu != null)
            StartCoroutine(HideFreeGameMenu());

        slot.refs.lines.hideLines();
		ClearList(AnimationList);
        ClearList(LineBackList);
        ClearList(BackSymbolList);
        slot.refs.wins.pauseWins();

        AnimationDisableControl(BetPerLinePlusButton);
        AnimationDisableControl(MaxBetButton);
        AnimationDisableControl(LinePlusButton);
        AnimationDisableControl(AutoSpinButton);
        AnimationDisableControl(PayTableButton);
        AnimationHideControl(Multiply2XButton);
        AnimationHideControl(SpinButton);
        AnimationDisableControl(GetCreditsButton);

        ShowedMiniGame = Instantiate(MultipleGamePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        ShowedMiniGame.transform.SetParent(Canvas.transform);
        ShowedMiniGame.transform.localPosition = new Vector3(-5.85f, -9.96f, 0);
        ShowedMiniGame.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        ShowedMiniGame.transform.SetAsLastSibling();
        MiniGame2xMultipleScript minigame_script = ShowedMiniGame.GetComponent<MiniGame2xMultipleScript>();
        // The double-up game starts from the whole pending win of the last spin.
        if (minigame_script != null)
            minigame_script.InitGame(LastWin);
    }

    //Переход с игре сразу же в главное меню
    public void PressMenuButton()
    {
        PlaySoundsButtonClick();
        // A spinning slot is stopped first, which also ends auto mode, before the scene is
        // replaced.
        if (slot.state == SlotState.spinning)
            PressStopButton();
		if (ManagerSingleton.Instance != null)
			ManagerSingleton.Instance.IsBackFromGame = true;
        Application.LoadLevel("MainMenuScene");
    }

    /// <summary>
    /// Slot's events are static, so every subscription here is paired with a removal in OnDisable.
    /// Without that, the static delegates would keep calling this component after it is disabled or
    /// destroyed.
    /// </summary>
    void OnEnable()
    {
        Slot.OnSpinDone += OnSpinDone;
        Slot.OnSpinDoneNoWins += OnSpinDoneNoWins;
        Slot.OnLineWinComputed += OnLineWinComputed;
        Slot.OnLineWinDisplayed += OnLineWinDisplayed;
        Slot.OnScatterSymbolHit += OnScatterSymbolHit;
        Slot.OnWinDisplayedCycle += OnWinDisplayedCycle;
        Slot.OnReelLand += OnReelLand;
        Slot.OnCreateSymbol += OnCreateSymbol;
    }

    void OnDisable()
    {
        Slot.OnSpinDone -= OnSpinDone;
        Slot.OnSpinDoneNoWins -= OnSpinDoneNoWins;
        Slot.OnLineWinComputed -= OnLineWinComputed;
        Slot.OnLineWinDisplayed -= OnLineWinDisplayed;
        Slot.OnScatterSymbolHit -= OnScatterSymbolHit;
        Slot.OnWinDisplayedCycle -= OnWinDisplayedCycle;
        Slot.OnReelLand -= OnReelLand;
        Slot.OnCreateSymbol -= OnCreateSymbol;
    }
	
    //Начало вращения слота
    void OnSpinBegin()
    {
		// Shared by the spin, stop and stop-auto handlers. It resets scatter counts, destroys
		// every object made for the last win display and resumes Slot's win display, which the
		// overlays and free-game screens pause.
		QtyScatterWin = 0;
		QtyBonusWin = 0;

        slot.refs.lines.hideLines();
        slot.refs.wins.resumeWins();
        // A null clip stops any symbol win sound that is still playing.
        PlayAudioClip(null);
        AnimationStartedSpin();
        SetLastWinText();
        SetCurrentStatusText(string.Empty);
        ClearList(AnimationList);
        ClearList(LineBackList);
        ClearList(BackSymbolList);

        // The reel sound is not played during free games.
        if (WinSymbolIndex == -1)
            PlaySoundSpin();
    }

    /// <summary>
    /// Only Stop is disabled when the reels finish. The end-of-turn work waits for OnSpinDoneNoWins
    /// or for a later cycle of win display.
    /// </summary>
    void OnSpinDone(int totalWon, int timesWin)
    {
        AnimationDisableControl(StopButton);
	    StopPlaySoundSpin();
    }

    /// <summary>
    /// With no wins there is no display cycle, so the turn ends here. The flag keeps a second run
    /// from starting.
    /// </summary>
    void OnSpinDoneNoWins()
    {
	    if (!IsRunSlotTurnEnd)
		    StartCoroutine(SlotTurnEnd());
	}
	
	//Ищем в списке CachWinAnimationList созданную ранее анимированный символ
    private CachWinSymbols FindInCachWinAnimationList(GameObject Parent)
    {
        foreach (var item in CachWinAnimationList)
        {
            if (item.Parent == Parent)
                return item;
        }
        return null;
    }

	//Если угадали, то запоминаем анимации выигрышных символов и считаем выигрыш
    void OnLineWinComputed(SlotWinData win)
    {
        // Called once per winning line. A symbol in several wins keeps one cache entry and
        // switches to the long animation as soon as any of its wins is long enough, and it never
        // switches back. With MinSymbolForLongAnim 4, wins of 3 and 5 symbols leave it on the long
        // animation in either order.
        IsCreatedWinAnimation = false;
		for (int i = 0; i < win.symbols.Count; i++)
		{
			GameObject GSymbol = win.symbols[i];
			SlotSymbol sselect = GSymbol.GetComponent<SlotSymbol>();
			CachWinSymbols find = FindInCachWinAnimationList(GSymbol);
            if (find != null)
            {
                GameObject AnimSymbol;
                bool needchanged = false;
                if (win.symbols.Count >= sselect.MinSymbolForLongAnim)
                {
                    AnimSymbol = sselect.AnimLongSymbolPrefab;
                    needchanged = true;
                }
                else
                {
                    AnimSymbol = sselect.AnimSymbolPrefab;
                }
                if (find.AnimationPrefab != AnimSymbol && needchanged == true)
                {
                    find.AnimationPrefab = AnimSymbol;
                }
            }
            else
            {
                CachWinSymbols NewCachWinSymbols = new CachWinSymbols();
                NewCachWinSymbols.Parent = GSymbol;
                NewCachWinSymbols.SpriteSymbolPrefab = sselect.SpriteSymbolPrefab;
                if (win.symbols.Count >= sselect.MinSymbolForLongAnim)
                {
                    NewCachWinSymbols.AnimationPrefab = sselect.AnimLongSymbolPrefab;
                }
                else
                {
                    NewCachWinSymbols.AnimationPrefab = sselect.AnimSymbolPrefab;
                }
                CachWinAnimationList.Add(NewCachWinSymbols);
            }
		}
		
		// Every computed line adds to LastWin. In free games it also builds FeatureWin, which
		// AnimatedFreeGameSymbols shows in the end summary.
		int Winpaid = win.paid;

		LastWin += Winpaid; //Общая сумма выигрыша
		if (WinSymbolIndex != -1)
        {
            FeatureWin += Winpaid;
        }
        SetLastWinText(); 
    }

	//показываем выигрышные символы и делаем выигрышные рамки, а также делаем начальную установку для выигрышных рамок
    void OnLineWinDisplayed(SlotWinData win, bool isFirstLoop)
    {
	    //Если не было обновления банера, то обновляем.
	    //рекламный баннер, который показывает другие игры
	    if (NeedReload_AdsSystem_Manager == false)
	    {
		    // Set before the null check, so the banner is requested at most once per spin even
		    // when the ads manager is absent.
		    NeedReload_AdsSystem_Manager = true;
		    if (AdsSystem_Manager.Instance != null)
		        AdsSystem_Manager.Instance.ShowNextCrossGameBanner();
	    }

        //Если не создали, то создаём всякие анимации выигрышные - это все символы,которые в рамке должны быть	
        if (IsCreatedWinAnimation == false)
        {
            // Built once from the cache: each winning symbol gets a back frame plus sprite and
            // animation layers at sort orders 16 and 17. All of them are tracked in lists that
            // ClearList empties on the next spin or overlay.
            foreach (var item in CachWinAnimationList)
            {
                //отдельная анимированная рамка, которая рисуется в обязательном порядке для каждого выигравшегося анимированного символа
                CreateBackFrame(item.Parent);

                //подготавливаем анимацию выигравших символов (рисуем слои анимаций  от нижнего до верхнего)
				CreateAnimation(item.SpriteSymbolPrefab, item.AnimationPrefab, item.Parent, 16);
			}
	        IsCreatedWinAnimation = true;
        
            // The controls are reopened outside free games or while free spins remain. A pending
            // free or bonus game keeps them shut, and bet and line controls also stay shut in free
            // mode. On the last free spin nothing is reopened here, because
            // AnimatedFreeGameSymbols handles it.
            if (WinSymbolIndex == -1 || CountFreeGame != 0)
            {
                //Если выиграли и не ждём бесплатной или бонусной игры, показываем кнопку TAKE
                if (LastWin != 0)
                    if (NeedStartFreeGame == false && NeedStartBonusGame == false && !AutoSpinMode)
					                   SetStatusMultiply2XButton(true);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false && AutoSpinMode == false)
					AnimationEnableControl(SpinButton);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false)
					AnimationEnableControl(AutoSpinButton);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false && AutoSpinMode == false && WinSymbolIndex == -1)
                    AnimationEnableControl(MaxBetButton);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false && AutoSpinMode == false && WinSymbolIndex == -1)
                    AnimationEnableControl(BetPerLinePlusButton);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false && AutoSpinMode == false && WinSymbolIndex == -1)
                    AnimationEnableControl(LinePlusButton);
                if (NeedStartFreeGame == false && NeedStartBonusGame == false && AutoSpinMode == false)
					AnimationEnableControl(PayTableButton);
            }

        }

        // All back frames drop to order 5, then only the current line's symbols go back to 15. As
        // Slot cycles through the wins, the shown line stands out this way.
        foreach (GameObject Back in BackSymbolList)
        {
			Back.GetComponent<Renderer>().sortingOrder = 5;
        }
		for (int i = 0; i < win.symbols.Count; i++)
		{
			GameObject GSymbol = win.symbols[i];
			GSymbol.GetComponent<SlotSymbol>().BackFrame.GetComponent<Renderer>().sortingOrder = 15;
		}
	    slot.refs.lines.displayOneLine(win.lineNumber);
		
        //Выигрышные рамки маленькие с надписями любой размерности
        ClearList(LineBackList);
		float MaxAnimationLength = 0;
		AudioClip ShotAudioClip = null;
		AudioClip ShotAudioClipWild = null;
		
		int Winpaid = win.paid;
			
		for (int i = 0; i < win.symbols.Count; i++)
		{
			float AnimationLength = 0;
			GameObject GSymbol = win.symbols[i];
			SlotSymbol sselect = GSymbol.GetComponent<SlotSymbol>();
			// Both clip variables keep their value across symbols. The last non-wild symbol with a
			// clip decides the sound, and the wild clip plays only when no non-wild clip was
			// found.
			if (sselect.IsWildSymbol)
				ShotAudioClipWild = GetAudioBySymbol(sselect, win.symbols.Count);
			else
				ShotAudioClip = GetAudioBySymbol(sselect, win.symbols.Count);
			
		    AnimationLength = GetAnimLength(GSymbol);

		    // Sound plays only on the first display cycle. Each call restarts the single symbol
		    // source, and a clip longer than the animation stretches that symbol's show time.
		    if (isFirstLoop)
		    {//при первом показе выигрыша проигрываем звук символа
		        if (ShotAudioClip != null)
                {
					PlayAudioClip(ShotAudioClip);
					if (ShotAudioClip.length > AnimationLength)
						AnimationLength = ShotAudioClip.length;
				}
				else if (ShotAudioClipWild != null)
					{
						PlayAudioClip(ShotAudioClipWild);
						if (ShotAudioClipWild.length > AnimationLength)
							AnimationLength = ShotAudioClipWild.length;
					}
		    }

			if (AnimationLength > MaxAnimationLength)
				MaxAnimationLength = AnimationLength;

	     	SymbolInstantiate = null;
			//приказываем нарисовать выигрышные рамки - маленькие с надписями любой размерности
			CreateWinFrame(GSymbol, win.lineNumber, Winpaid, isFirstLoop, i == 0, win.setIndex);            
        }

		// Show time is clamped: 0 becomes 1.5 s, and anything over 2 s becomes 2 s. For example, a
		// 1 s animation with a 3.2 s clip on the first loop gives 3.2, which is then cut to 2.
		if (MaxAnimationLength == 0)
			MaxAnimationLength = 1.5f;
		if (MaxAnimationLength > 2)
			MaxAnimationLength = 2;

		slot.refs.wins.showWinTime = MaxAnimationLength;

        // The turn ends on the first display that is not the first loop. The flag stops later
        // cycles from ending it again.
        if (!isFirstLoop && !IsRunSlotTurnEnd)
        {
		    StartCoroutine(SlotTurnEnd());
        }
	}

	/// <summary>
	/// Layers a still sprite at SortOrder and the animation one order above it, both centred on the
	/// symbol. Each created object goes into AnimationList, and SymbolInstantiate is left holding
	/// the last one.
	/// </summary>
	void CreateAnimation(GameObject SpriteSymbolPrefab, GameObject AnimationPrefab, GameObject Parent, int SortOrder)
	{
        //Создаём спрайт как анимированный символ
        if (SpriteSymbolPrefab != null)
        {
            SymbolInstantiate = Instantiate(SpriteSymbolPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            SymbolInstantiate.transform.SetParent(Parent.transform);
            SymbolInstantiate.transform.localPosition = new Vector3(0, 0, 0);
            SymbolInstantiate.transform.localScale = new Vector3(1, 1, 1);
            SymbolInstantiate.GetComponent<Renderer>().sortingOrder = SortOrder;
            AnimationList.Add(SymbolInstantiate);
        }

        //Создаём анимированный символ, который воспроизводится для выигрышного выигрыша
        if (AnimationPrefab != null)
        {
            SymbolInstantiate = Instantiate(AnimationPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            SymbolInstantiate.transform.SetParent(Parent.transform);
            SymbolInstantiate.transform.localPosition = new Vector3(0, 0, 0);
            SymbolInstantiate.GetComponent<Renderer>().sortingOrder = SortOrder + 1;
            AnimationList.Add(SymbolInstantiate);
        }
    }
		
    void OnScatterSymbolHit(SlotScatterHitData hit) //угадали - scatter в окне барабана
    {
        // Only hits reported with setIndex 11 count. The highest hit count so far is kept, and
        // reaching 3 flags free games for SlotTurnEnd.
        if (hit.setIndex == 11) //если выпало три и более скаттера, то после вращения запускаются бесплатные игры
        {
            if (hit.hits > QtyScatterWin)
            {	
                QtyScatterWin = hit.hits;
                if (QtyScatterWin >= 3)
                    NeedStartFreeGame = true;
            }
        }
    }

	//конец цикла показа выигрышей - прячем линии
    void OnWinDisplayedCycle(int count)
    {
        slot.refs.lines.hideLines();
    }
	
	//после остановки ряда проигрываем звук - скаттера или обычной остановки
    void OnReelLand(int reelIndex)
    {
		// No landing sounds are played in free games.
		if (WinSymbolIndex != -1)
			return;
		
		bool IsFindScatter = false;
		// reelIndex is treated as 1-based here. Rows 2 to 4 are the visible ones, the same rows
		// CalcWinLineAndWinReel scans.
		SlotReel CurrentReel = slot.reels[reelIndex - 1];
		for (int rowIndex = 2; rowIndex < 5; ++rowIndex)
        {
	        GameObject CurrentSymbol = CurrentReel.symbols[rowIndex];
	        SlotSymbol CurrentSlotSymbol = CurrentSymbol.GetComponent<SlotSymbol>();
			if (CurrentSlotSymbol != null && CurrentSlotSymbol.IsScatterSymbol)
			{
				IsFindScatter = true;
			}
        }
		
		// n counts reels still to land, and m counts scatters still needed after this one to reach
		// 3. The rising scatter sound plays only while 3 is still reachable. With reelIndex 4 and
		// QtyScatterWin 0, n is 1 and m is 2, so the plain stop sound plays. With QtyScatterWin 1,
		// n and m are both 1, so ProcScatter2 plays.
		int n = (5 - reelIndex);
		int m = 3 - (QtyScatterWin + 1);
		if (IsFindScatter && (n - m) >= 0)
			{
				// The clip is picked by QtyScatterWin as it stands when the reel lands. A value
				// above 4 enters this branch but plays nothing.
				if (QtyScatterWin == 0)
					PlayAudioClipShot(ProcScatter1);
				if (QtyScatterWin == 1)
					PlayAudioClipShot(ProcScatter2);
				if (QtyScatterWin == 2)
					PlayAudioClipShot(ProcScatter3);
				if (QtyScatterWin == 3)
					PlayAudioClipShot(ProcScatter4);
				if (QtyScatterWin == 4)
					PlayAudioClipShot(ProcScatter5);
			}
		else
			PlayAudioClipShot(SoundOneSpinCompleted);
	}

	void OnCreateSymbol(GameObject symbol)
	{
		
	}

	//смена состояния кнопок при начале вращения
	void AnimationStartedSpin()
	{
        // Locks every bet, line, info and auto control and shows an active Stop for the whole
        // spin.
        AnimationDisableControl(SpinButton);
        AnimationEnableControl(StopButton);
		AnimationShowControl(StopButton);
        AnimationDisableControl(LinePlusButton);
        AnimationDisableControl(LineMinusButton);
        AnimationDisableControl(BetPerLinePlusButton);
        AnimationDisableControl(MaxBetButton);
        AnimationDisableControl(BetPerLineMinusButton);
        AnimationDisableControl(PayTableButton);
        AnimationDisableControl(AutoSpinButton);
		AnimationDisableControl(GetCreditsButton);
	}

	/// <summary>
	/// With free spins left, only the spin button is shown and it stays disabled until
	/// AnimatedFreeGameSymbols enables it. Otherwise every bet, line and spin control reopens.
	/// </summary>
	void AnimationStopSpin()
	{
		AnimationEnableControl(GetCreditsButton);
        AnimationHideControl(StopButton);
        if (CountFreeGame == 0)
        {
            AnimationEnableControl(BetPerLinePlusButton);
            AnimationEnableControl(MaxBetButton);
            AnimationEnableControl(BetPerLineMinusButton);
            AnimationEnableControl(LinePlusButton);
            AnimationEnableControl(LineMinusButton);
            AnimationEnableControl(SpinButton);
			AnimationShowControl(SpinButton);
            AnimationEnableControl(AutoSpinButton);
            AnimationEnableControl(PayTableButton);
        }
        else
        {
			AnimationShowControl(SpinButton);
            AnimationDisableControl(SpinButton);
            AnimationDisableControl(AutoSpinButton);
            AnimationDisableControl(PayTableButton);
        }
	}

	/// <summary>
	/// Show and Hide switch the button object on and off, while Enable and Disable change only
	/// whether it can be clicked. All four ignore an unassigned button.
	/// </summary>
	void AnimationShowControl(Button Control)
	{
		if (Control == null)
			return;
		Control.gameObject.SetActive(true);
	}

	void AnimationHideControl(Button Control)
	{
		if (Control == null)
			return;
		Control.gameObject.SetActive(false);
	}

    void AnimationEnableControl(Button Control)
	{
		if (Control == null)
			return;
        Control.interactable = true;
    }
    
    void AnimationDisableControl(Button Control)
	{
		if (Control == null)
			return;
        Control.interactable = false;
    }

    //Конец вращения: включаем кнопки, запускаем бонусную или бесплатную игру
	//отображаем скрытые кнопки при первом запуске или после получения денег - делаем так, что бы кнопки можно было нажимать
	IEnumerator SlotTurnEnd()
	{
		// Set first, so OnSpinDoneNoWins and later display cycles cannot start this twice in one
		// turn. PressSpinButton clears it.
		IsRunSlotTurnEnd = true;
        PlayAudioClip(null);
        AnimationStopSpin();
		
		//если бонусная игра, то начинаем
		if (NeedStartBonusGame)
		{
			// The bonus game takes over the whole end of turn. TAKE, free-game and auto-respin
			// handling are all skipped in this branch.
			RunBonusGame();
		}
		else
		{
            //после отображения всех видео-анимаций, показываем кнопку TAKE
			if (LastWin != 0)
				if (NeedStartFreeGame == false && AutoSpinMode == false)
					SetStatusMultiply2XButton(true);
				
            // Yields before the free-game steps, so they continue after this call has returned.
            yield return new WaitForSeconds(0f); 
			bool autogame_run_other_place = false;
			// autogame_run_other_place records that a free-game coroutine will schedule the next
			// auto spin itself. This method must then not schedule a second one.
			if (WinSymbolIndex != -1)
			{
				autogame_run_other_place = true;
				StartCoroutine(AnimatedFreeGameSymbols());
			}
            if (NeedStartFreeGame == true)
            {
                // A trigger outside free games banks the win and starts them. Inside free games it
                // adds another 10 spins to those left.
                if (CountFreeGame == 0)
                {
					Credits += LastWin;
					LastWin = 0;
					SetLastWinText();
                    SetCreditsText();
                    autogame_run_other_place = true;
                    StartCoroutine(StartFreeGame());
                }
                else
                {
                    CountFreeGame += GetCountFreeGame();
					SetQtyFreeGameText();
				}
			}

            // The ticking sound marks an untaken win, but only in manual play when no free spins
            // are left.
            if (AutoSpinMode == false)
            {
                if (LastWin != 0)
                {
                    if (CountFreeGame == 0)
                    {
                        PlaySoundClockTick();
                    }
                }
            }

            if (AutoSpinMode == true && autogame_run_other_place == false)
                StartCoroutine(PressSpinButtonCoroutine());
		}
	}

	IEnumerator StartFreeGame()
	{
        // Everything in this block needs MenuFreeGamePrefab. Without it free mode is never entered
        // and only the auto respin below runs.
        if (MenuFreeGamePrefab != null)
        {
            FeatureWin = 0;
            QtyFreeGamesPlayed = 0;
            // Setting WinSymbolIndex to 1 is what switches the following spins to free spins.
            WinSymbolIndex = 1;

            slot.refs.lines.hideLines();
	        ClearList(AnimationList);
		    ClearList(LineBackList);
		    ClearList(BackSymbolList);
		    slot.refs.wins.pauseWins();

            StopSoundBackground();
			PlayAudioClipShot(SoundStartFreeGame);
			
			AnimationDisableControl(BetPerLinePlusButton);
            AnimationDisableControl(MaxBetButton);
            AnimationDisableControl(BetPerLineMinusButton);
            AnimationDisableControl(LinePlusButton);
            AnimationDisableControl(LineMinusButton);
            AnimationDisableControl(PayTableButton);
            AnimationDisableControl(SpinButton);
            AnimationHideControl(StopButton);
            AnimationDisableControl(AutoSpinButton);
		    AnimationDisableControl(GetCreditsButton);

            ShowedFreeGameMenu = Instantiate(MenuFreeGamePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
			ShowedFreeGameMenu.transform.SetParent(this.transform.parent);
			ShowedFreeGameMenu.transform.localPosition = new Vector3(-0.05f, -5, 0);
			ShowedFreeGameMenu.transform.localScale = new Vector3(0.6f, 0.6f, 1);
			ShowedFreeGameMenu.GetComponent<Renderer>().sortingOrder = 15;
            //Вывести Free Games
            MenuFreeGameScript freegamescript = ShowedFreeGameMenu.GetComponent<MenuFreeGameScript>();
            if (freegamescript != null)
            {
                freegamescript.SetTextStartGame(GetCountFreeGame());
            }

            ShowedFreeGameMenu.transform.DOLocalMoveY(0.11f, 0.5f);
            // Timeline: the menu slides in over 0.5 s and stays until 2 s, then slides out over
            // 0.5 s. The 0.6 s wait lets that tween finish before the menu is destroyed.
            yield return new WaitForSeconds(2f);
            // The free spin count is set only now, after the intro message has been shown.
            CountFreeGame = GetCountFreeGame();
            SetQtyFreeGameText();
            ShowPanelFreeGame();
            ShowedFreeGameMenu.transform.DOLocalMoveY(-5f, 0.5f);
            yield return new WaitForSeconds(0.6f);
            // Tints the backgrounds to the same grey that CreateBackFrame uses for frames in free
            // mode.
            foreach(GameObject background in BackgroundFreeGameImage)
            {
                 background.GetComponent<Renderer>().material.DOColor(new Color(0.56078434f, 0.56078434f, 0.56078434f, 1), 1.5f);
            }
            Destroy(ShowedFreeGameMenu); //Скрыть сообщение Free Games
            ShowedFreeGameMenu = null;

            PlaySoundBackgroundBonusGame();
            AnimationEnableControl(SpinButton);
            AnimationEnableControl(AutoSpinButton);
			AnimationEnableControl(GetCreditsButton);
        }

        if (AutoSpinMode == true)
		    StartCoroutine(PressSpinButtonCoroutine());
	}

	IEnumerator AnimatedFreeGameSymbols()
	{
        // Runs after every free spin. It clears the win display and locks spin controls, and once
        // CountFreeGame has reached 0 it also leaves free mode.
        slot.refs.lines.hideLines();
	    ClearList(AnimationList);
		ClearList(LineBackList);
		ClearList(BackSymbolList);
		slot.refs.wins.pauseWins();

        AnimationDisableControl(SpinButton);
        AnimationDisableControl(AutoSpinButton);
		AnimationDisableControl(GetCreditsButton);
			
        // WinSymbolIndex returns to -1 here. Any untaken win is banked before the summary shows
        // FeatureWin and QtyFreeGamesPlayed.
        if (WinSymbolIndex != -1 && CountFreeGame == 0)
        {
            slot.refs.lines.hideLines();
	        ClearList(AnimationList);
		    ClearList(LineBackList);
		    ClearList(BackSymbolList);
		    slot.refs.wins.pauseWins();

            HidePanelFreeGame();
            AnimationEnableControl(BetPerLinePlusButton);
            AnimationEnableControl(MaxBetButton);
            AnimationEnableControl(BetPerLineMinusButton);
            AnimationEnableControl(LinePlusButton);
            AnimationEnableControl(LineMinusButton);
			WinSymbolIndex = -1;
			if (LastWin != 0)
			{
				Credits += LastWin;
				LastWin = 0;
                SetLastWinText();
                SetCreditsText();
                SetStatusMultiply2XButton(false);
			}

            // The summary menu stays on screen. The next spin, pay table or 2x press slides it
            // away through HideFreeGameMenu.
            if (MenuFreeGamePrefab != null)
            {
                NeedStartFreeGame = false;
                ShowedFreeGameMenu = Instantiate(MenuFreeGamePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
				ShowedFreeGameMenu.transform.SetParent(this.transform.parent);
				ShowedFreeGameMenu.transform.localPosition = new Vector3(-0.05f, -5, 0);
				ShowedFreeGameMenu.transform.localScale = new Vector3(0.6f, 0.6f, 1);
				ShowedFreeGameMenu.GetComponent<Renderer>().sortingOrder = 12;
                //Вывести Free Games
                MenuFreeGameScript freegamescript = ShowedFreeGameMenu.GetComponent<MenuFreeGameScript>();
                if (freegamescript != null)
                {
                    freegamescript.SetTextEndGame(FeatureWin, QtyFreeGamesPlayed);
                }

                StopSoundBackgroundBonusGame();
				PlayAudioClipShot(SoundEndFreeGame);
				
                ShowedFreeGameMenu.transform.DOLocalMoveY(0.11f, 0.75f);
                foreach (GameObject background in BackgroundFreeGameImage)
                {
                    background.GetComponent<Renderer>().material.DOColor(new Color(1, 1, 1, 1), 1.5f);
                }

                FeatureWin = 0;
				if (ManagerSingleton.Instance != null && AdsSystem_Manager.Instance != null)
					AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.WinFreeGame);
				// Auto play ends with free games, and the Auto button is shown again.
				if (AutoSpinMode == true)
				{
					AutoSpinMode = false;
					AnimationShowControl(AutoSpinButton);
					AnimationHideControl(StopAutoSpinButton);
				}
            }
        }

        AnimationEnableControl(SpinButton);
	    AnimationEnableControl(AutoSpinButton);
	    AnimationEnableControl(PayTableButton);

	    if (LastWin != 0)
			if (AutoSpinMode == false)
				SetStatusMultiply2XButton(true);
		// The one-second pause keeps the summary or win visible before an auto respin starts.
		yield return new WaitForSeconds(1f);


        if (AutoSpinMode == true)
		    StartCoroutine(PressSpinButtonCoroutine());
	}

	IEnumerator HideFreeGameMenu()
	{
        // All three callers check ShowedFreeGameMenu for null before starting this. Resetting
        // WinSymbolIndex happens 0.6 s after the start.
        ShowedFreeGameMenu.transform.DOLocalMoveY(-5f, 0.5f);
        yield return new WaitForSeconds(0.6f);
        Destroy(ShowedFreeGameMenu); //Скрыть сообщение Free Games
		ShowedFreeGameMenu = null;
        WinSymbolIndex = -1;
	}

	/// <summary>
	/// Fixed number of free spins per trigger, used both for the start message and for the count.
	/// </summary>
	private int GetCountFreeGame()
	{
		return 10;
	}

	/// <summary>
	/// Destroys every object in the list and then empties it. Win tags parented to destroyed win
	/// boxes go with them.
	/// </summary>
	public void ClearList(List<GameObject> AList)
	{
		for (int i = 0; i < AList.Count; i++) 
		{
			GameObject DelGameObject = AList[i];
			Destroy(DelGameObject);
		}
		AList.Clear();
	}

	/// <summary>
	/// Reads AnimLengthScript from the symbol object itself. Gives 1 s when the script is absent
	/// and 0 for null; OnLineWinDisplayed turns 0 into its 1.5 s default.
	/// </summary>
	private float GetAnimLength(GameObject Animation)
	{
		if (Animation == null)
			return 0;
		float result = 1;
		AnimLengthScript animacheck = Animation.GetComponent<AnimLengthScript>();
		if (animacheck != null)
		{
			result = animacheck.AnimLength;
		}
		return result;
	}

	void CreateWinFrameSmall(GameObject Parent, int Score, int LineNumber)
	{
        WinFrameSmallInstantiate = null;

		// Line -1 means a scatter win, which uses the prefab at index 20. Line wins index the
		// array directly, so it must hold an entry for every line number plus index 20.
		if (LineNumber != -1)
		    WinFrameSmallInstantiate = Instantiate(WinFrameSmallPrefab[LineNumber], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    else
		    WinFrameSmallInstantiate = Instantiate(WinFrameSmallPrefab[20], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    if (WinFrameSmallInstantiate != null)
		{
			WinFrameSmallInstantiate.transform.SetParent(Parent.transform);
			WinFrameSmallInstantiate.transform.localPosition = new Vector3(-0.268f, 0.653f, 0);
			WinFrameSmallInstantiate.transform.localScale = new Vector3(1, 1, 1);
			WinFrameSmallInstantiate.GetComponent<Renderer>().sortingOrder = 20;
			
			WimFrameSmallScript script = WinFrameSmallInstantiate.GetComponent<WimFrameSmallScript>();
			if (script != null)
			{
				script.SetScoreText(Score.ToString());
			}
				
			WinFrameSmallInstantiate = null;
		}
	}

	void CreateLineNumFrame(GameObject Parent, int LineNumber)
	{
        WinFrameSmallInstantiate = null;
		
		string text = "Line " + (LineNumber + 1).ToString();
		if (LineNumber == -1)
			text = "Scatter";
		if (LineNumber != -1)
		    WinFrameSmallInstantiate = Instantiate(WinFrameSmallPrefab[LineNumber], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    else
		    WinFrameSmallInstantiate = Instantiate(WinFrameSmallPrefab[20], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    if (WinFrameSmallInstantiate != null)
		{
			WinFrameSmallInstantiate.transform.SetParent(Parent.transform);
			WinFrameSmallInstantiate.transform.localPosition = new Vector3(-1.04f, 0f, 0);
			WinFrameSmallInstantiate.transform.localScale = new Vector3(1, 1, 1);
			WinFrameSmallInstantiate.GetComponent<Renderer>().sortingOrder = 20;
			
			WimFrameSmallScript script = WinFrameSmallInstantiate.GetComponent<WimFrameSmallScript>();
			if (script != null)
			{
				script.SetFontSize(16);
				script.SetScoreText(text);
			}
				
			WinFrameSmallInstantiate = null;
		}
	}

	void CreateWinFrame(GameObject Parent, int LineNumber, int Winpaid, bool isFirstLoop, bool isFirstSymbol, int SetIndex)
	{
        // One win box per winning symbol, chosen by line number, with -1 mapped to index 20 as in
        // the small frames. It is tracked in LineBackList, so the next line's display removes it.
        WinFrameInstantiate = null;

		if (LineNumber != -1)
		    WinFrameInstantiate = Instantiate(WinBoxPrefab[LineNumber], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    else
		    WinFrameInstantiate = Instantiate(WinBoxPrefab[20], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	    if (WinFrameInstantiate != null)
		{
			WinFrameInstantiate.transform.SetParent(Parent.transform);
			WinFrameInstantiate.transform.localPosition = new Vector3(0, 0, 0);
			WinFrameInstantiate.transform.localScale = new Vector3(0.95f, 0.95f, 1);
			WinFrameInstantiate.GetComponent<Renderer>().sortingOrder = 15;
			LineBackList.Add(WinFrameInstantiate);
			
		    // The payout tag appears only on the first symbol in the first loop. The line label is
		    // added to the first symbol on every loop.
		    if (isFirstLoop && isFirstSymbol)
        	    CreateWinFrameSmall(WinFrameInstantiate, Winpaid, LineNumber);
		    if (isFirstSymbol)
        	    CreateLineNumFrame(WinFrameInstantiate, LineNumber);
				
			WinFrameInstantiate = null;
		}
	}

	//создаём анимированную рамку - задний план выигрышного символа
	void CreateBackFrame(GameObject Parent)
	{
		// The frame prefab is chosen by visible row 0–2, and a symbol outside the visible rows
		// gets none.
		CalcWinLineAndWinReel(Parent);
		if (WinReel != -1 && WinLine != -1)
		{
			WinFrameInstantiate = Instantiate(BackFramePoints[WinLine], new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
			WinFrameInstantiate.transform.SetParent(Parent.transform);
			WinFrameInstantiate.transform.localPosition = new Vector3(0, 0, 0);
			WinFrameInstantiate.transform.localScale = new Vector3(1, 1, 1);
			WinFrameInstantiate.GetComponent<Renderer>().sortingOrder = 15;
			BackSymbolList.Add(WinFrameInstantiate);
			
			// Stored on the symbol so OnLineWinDisplayed can raise this frame's sort order while
			// its line is shown.
			Parent.GetComponent<SlotSymbol>().BackFrame = WinFrameInstantiate;
			if (WinSymbolIndex != -1)
				WinFrameInstantiate.GetComponent<Renderer>().material.color = new Color(0.56078434f, 0.56078434f, 0.56078434f, 1);
			WinFrameInstantiate = null;
		}
	}
	
	//Получаем аудиоклип выигрыша по символу и количеству совпавших символов
	AudioClip GetAudioBySymbol(SlotSymbol slotSymbol, int QtyWin)
	{
		// A count outside 1–5 gives no clip.
		if (QtyWin == 1)
			return slotSymbol.SoundWin1;
		if (QtyWin == 2)
			return slotSymbol.SoundWin2;
		if (QtyWin == 3)
			return slotSymbol.SoundWin3;
		if (QtyWin == 4)
			return slotSymbol.SoundWin4;
		if (QtyWin == 5)
			return slotSymbol.SoundWin5;	
			
		return null;
	}

	//Определяем ряд и строку выигравшего символа на экране
	void CalcWinLineAndWinReel(GameObject CheckSymbol)
	{
		WinReel = -1;
		WinLine = -1;
		// j - 2 maps visible rows 2, 3 and 4 to 0, 1 and 2. The break leaves only the inner loop,
		// so later reels are still scanned.
		for (int i = 0; i < 5; i++)
		{
			var reel = slot.reels[i];
			for (int j = 2; j < 5; j++)
			{
			    GameObject CurrentSymbol = reel.symbols[j];
		        if (CurrentSymbol == CheckSymbol)
				{
					WinReel = i;
					WinLine = j - 2;
					break;
				}
			}
		}
	}

	void RunBonusGame()
	{
		// BonusGameRunning makes the spin, bet, line and overlay handlers return early. The
		// pending win is banked before the start dialog shows.
		BonusGameRunning = true;
		Credits += LastWin;
		LastWin = 0;
        SetLastWinText();
        SetCreditsText();

		StartBonusGameDialogInstance = Instantiate(StartBonusGameDialog, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
		StartBonusGameDialogInstance.transform.SetParent(this.transform.parent);
		StartBonusGameDialogInstance.transform.localPosition = new Vector3(-0.05f, 0.13f, 0);
		StartBonusGameDialogInstance.transform.localScale = new Vector3(0.6f, 0.6f, 1);
		StartBonusGameDialogInstance.GetComponent<SpriteRenderer>().sortingOrder = 100;
		StartCoroutine(RunBonusGameAfterDialog());
	}

	IEnumerator RunBonusGameAfterDialog()
	{
		// The dialog stays for 3 s before the bonus game is created under the same parent.
		yield return new WaitForSeconds(3);
        Destroy(StartBonusGameDialogInstance);
		StartBonusGameDialogInstance = null;

		//Запускаем бонусную игру
		BonusGameInstance = Instantiate(BonusGamePrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
		BonusGameInstance.transform.SetParent(this.transform.parent);
		BonusGameInstance.transform.localPosition = new Vector3(0, 0, 0);
		BonusGameInstance.transform.localScale = new Vector3(1, 1, 1);
		
		BonusGameScript script = BonusGameInstance.GetComponent<BonusGameScript>();
		script.RunBonusGame();
	}

	public void BonusGameCompleted()
	{
		// Any pending win goes into Credits, then the bonus total becomes the new LastWin. With
		// TAKE hidden, the next spin press is what banks it.
		BonusGameRunning = false;
		if (LastWin != 0)
		{
		    Credits += LastWin;
        }
        LastWin = BonusGameInstance.GetComponent<BonusGameScript>().TotalWinScores;
        SetLastWinText();
        SetCreditsText();
        Destroy(BonusGameInstance);
        BonusGameInstance = null;
	    if (ManagerSingleton.Instance != null && AdsSystem_Manager.Instance != null)
		    AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.WinBonusGame);
		SetStatusMultiply2XButton(false);

		AnimationEnableControl(PayTableButton);
		AnimationEnableControl(SpinButton);
		if (AutoSpinMode == true)
		{
			AutoSpinMode = false;
			AnimationShowControl(AutoSpinButton);
			AnimationHideControl(StopAutoSpinButton);
		}
	}
	
    #region Saving and Loading

    void LoadCredits()
    {
	    // On a first run the defaults are written and saved. The values are then read back from
	    // prefs on every run, so the first run also takes its balance from storage. Lines default
	    // to every line in slot.lines.
	    bool notfirstrun = ObscuredPrefs.GetBool("notfirstrun");
        if (notfirstrun == false)
        {
		    ObscuredPrefs.SetBool("notfirstrun", true);
            ObscuredPrefs.SetBool("isSoundMute", false);
			QtySpinBonusGame = 40;
			ObscuredPrefs.SetInt("QtySpinBonusGame", QtySpinBonusGame);
			slot.refs.credits.linesPlayed = slot.lines.Count;
			slot.refs.credits.betPerLine = 1;
			Credits = START_QTY_MONEY;
			SaveCredits();
        }

        Credits = ObscuredPrefs.GetInt("Credits");
	    slot.refs.credits.linesPlayed = ObscuredPrefs.GetInt("Lines");
	    slot.refs.credits.betPerLine = ObscuredPrefs.GetInt("BetPerLine");
        QtySpinBonusGame = ObscuredPrefs.GetInt("QtySpinBonusGame");
        isSoundMute = false; //Звук при загрузке всегда включен
    }

    /// <summary>
    /// Credits, lines, bet per line and the count towards the bonus game are written here.
    /// </summary>
    public void SaveCredits()
    {
        ObscuredPrefs.SetInt("Credits", Credits);
		ObscuredPrefs.SetInt("Lines", slot.refs.credits.linesPlayed);
		ObscuredPrefs.SetInt("BetPerLine", slot.refs.credits.betPerLine);
		ObscuredPrefs.SetInt("QtySpinBonusGame", QtySpinBonusGame);
		ObscuredPrefs.Save();
    }

    #endregion
	
	public void HideCurrentMiniGame()
	{
		// Closes whatever overlay ShowedMiniGame holds. After this, the handlers that return early
		// on an open overlay work again.
		if (ShowedMiniGame == null)
			return;
		
		// A 2x game pays its Bonus into Credits, and into FeatureWin in free mode. The staked
		// LastWin is dropped, not banked, so a Bonus of 0 leaves the player with nothing from that
		// win.
		MiniGame2xMultipleScript minigame_script = ShowedMiniGame.GetComponent<MiniGame2xMultipleScript>();
		if (minigame_script != null)
		{
			Credits += minigame_script.Bonus;
			LastWin = 0;
			if (WinSymbolIndex != -1)
				FeatureWin += minigame_script.Bonus;
			if (minigame_script.Bonus != 0)
				PlayAudioClipShot(SoundMoney);
				
			if (WinSymbolIndex == -1)
			{
				AnimationEnableControl(BetPerLinePlusButton);
				AnimationEnableControl(MaxBetButton);
				AnimationEnableControl(LinePlusButton);
			}
			if (WinSymbolIndex == -1)
				AnimationEnableControl(PayTableButton);
			AnimationEnableControl(AutoSpinButton);
			AnimationShowControl(SpinButton);
			SetLastWinText();
            SetCreditsText();
            SetStatusMultiply2XButton(false);
            SaveCredits();
		}
		else
		{//Показать TAKE	
			// Any other overlay, such as the pay table, restores the TAKE state: the win stays
			// pending and 2x can be used again.
			if (WinSymbolIndex == -1)
			{
				AnimationEnableControl(BetPerLinePlusButton);
				AnimationEnableControl(MaxBetButton);
				AnimationEnableControl(LinePlusButton);
			}
			AnimationEnableControl(AutoSpinButton);
            AnimationShowControl(PayTableButton);
            AnimationEnableControl(Multiply2XButton);
            AnimationShowControl(SpinButton);
            AnimationEnableControl(SpinButton);
		}
		AnimationEnableControl(GetCreditsButton);

        Destroy(ShowedMiniGame);
        ShowedMiniGame = null;
    }
	public void PlaySoundsButtonClick()
	{
		// PlayClipAtPoint plays through a temporary source, so clicks never cut off the other
		// sounds.
		if (isSoundMute)
			return;
		
		if (SoundButtonClick != null)
			AudioSource.PlayClipAtPoint(SoundButtonClick, transform.position);
	}
	
	void PlaySoundSpin()
	{
		if (isSoundMute)
			return;
		
		if (SoundSpin != null)
			SoundSpin.Play();
	}
			
	void StopPlaySoundSpin()
	{
		if (SoundSpin != null)
			SoundSpin.Stop();
	}
		
	void PlayAudioClip(AudioClip audioclip)
	{
		// All symbol clips share one source, so a new clip cuts off the previous one. Muting only
		// stops a clip from starting; null still stops and clears the current one.
		if (audioclip != null)
		{
			if (isSoundMute)
				return;
			// Only stopped when a clip is set, since the source is left with a null clip after a
			// stop.
			if (SoundSymbolWin.clip != null)
				SoundSymbolWin.Stop();

			SoundSymbolWin.clip = audioclip;
			SoundSymbolWin.Play();
		}
		else
		{
			if (SoundSymbolWin.clip != null)
			{
				SoundSymbolWin.Stop();
			    SoundSymbolWin.clip = null;
		    }
		}
	}
		
	public void PlayAudioClipShot(AudioClip audioclip)
	{
		if (isSoundMute)
			return;
		if (audioclip == null)
			return;
		AudioSource.PlayClipAtPoint(audioclip, transform.position);
	}
	
	public void PressSoundOnButton()
	{
        // Restores the music for the current mode, with free-game effects in free mode and the
        // main track otherwise. SaveCredits also flushes the mute flag to storage.
        PlaySoundsButtonClick();
        isSoundMute = false;
		ObscuredPrefs.SetBool("isSoundMute", isSoundMute);
		SaveCredits();
        if (WinSymbolIndex != -1)
            PlaySoundBackgroundBonusGame();
        else
            PlaySoundBackground();
        CheckStatusSoundButtons();
	}
	
	public void PressSoundOffButton()
	{
        PlaySoundsButtonClick();
        isSoundMute = true;
		StopPlaySoundSpin();
		StopSoundClockTick();
		StopSoundBackground();
        StopSoundBackgroundBonusGame();
        StopSoundBackgroundBonus2Game();
		ObscuredPrefs.SetBool("isSoundMute", isSoundMute);
		SaveCredits();
		CheckStatusSoundButtons();
	}
		
	void PlaySoundClockTick()
	{
	    if (SoundClockTick == null)
		    return;
		    
	    // A running tick is stopped first, so each call starts it from the beginning.
	    if (SoundClockTick.isPlaying)
	        SoundClockTick.Stop();
	        
		if (!isSoundMute)
			SoundClockTick.Play();
	}
		
	void StopSoundClockTick()
	{
	    if (SoundClockTick == null)
		    return;
	
		SoundClockTick.Stop();
	}

	//Показываем кнопку, которая меняет состояние звука, и прячем другую
	void CheckStatusSoundButtons()
	{
		if (isSoundMute)
		{
			AnimationShowControl(SoundOnButton);
			AnimationHideControl(SoundOffButton);
		}
		else
		{
			AnimationShowControl(SoundOffButton);
			AnimationHideControl(SoundOnButton);
		}
	}

    public void PlaySoundBackground()
    {
        if (SoundBackground == null)
            return;
        if (SoundBackground.isPlaying)
            SoundBackground.Stop();
        if (isSoundMute == false)
            SoundBackground.Play();
    }

    public void StopSoundBackground()
    {
        if (SoundBackground == null)
            return;
        SoundBackground.Stop();
    }

    public void PlaySoundBackgroundBonusGame()
    {
        if (SoundBackgroundFreeGame == null)
            return;
        if (SoundBackgroundFreeGame.isPlaying)
            SoundBackgroundFreeGame.Stop();
        if (isSoundMute == false)
            SoundBackgroundFreeGame.Play();
    }

    public void StopSoundBackgroundBonusGame()
    {
        if (SoundBackgroundFreeGame == null)
            return;
        SoundBackgroundFreeGame.Stop();
    }

    private void PauseSoundBackgroundBonusGame()
    {
        if (SoundBackgroundFreeGame == null)
            return;
        SoundBackgroundFreeGame.Pause();
    }

    private void PlaySoundBackgroundBonus2Game()
    {
        if (SoundBackgroundFree2Game == null)
            return;
        if (SoundBackgroundFree2Game.isPlaying)
            SoundBackgroundFree2Game.Stop();
        if (isSoundMute == false)
            SoundBackgroundFree2Game.Play();
    }

    private void StopSoundBackgroundBonus2Game()
    {
        if (SoundBackgroundFree2Game == null)
            return;
        SoundBackgroundFree2Game.Stop();
    }

    private void ShowPanelFreeGame()
    {
        if (PanelFreeGame == null)
            return;
        // Recorded only on the first show, so later calls slide back to the panel's starting
        // position, not to where it was mid-tween.
        if (PanelFreeGameHidePosX == 0)
        {
            PanelFreeGameHidePosX = PanelFreeGame.rectTransform.localPosition.x;
        }
        // Slides to x 427 over one second. HidePanelFreeGame returns it to the recorded x.
        PanelFreeGame.rectTransform.DOLocalMoveX(427, 1);
    }

    private void HidePanelFreeGame()
    {
        if (PanelFreeGame == null)
            return;
        PanelFreeGame.rectTransform.DOLocalMoveX(PanelFreeGameHidePosX, 1);
    }
}
