using UnityEngine;

/// <summary>
/// One flying item slot; Status tracks where it is or where it is flying.
/// </summary>
public class Slot : MonoBehaviour
{
    // позиця слота: в базе, перемещается в базу, в слоте, перемещается в слот...
    public enum StatusPosition
    {
        InSlotBase, //0
        MoveToSlotBase,
        InPart,
        MoveToPart,
        InInv, //4
        MoveToInv,
        Recreating,
        MainSlot
    }
    private Transform _thisTransform;
    //ссылка на бэкграунд слота
    private Transform _baseTransform;
    private Animation _thisAnimation;
    /// <summary>
    /// СпрайтРендерер ссылка
    /// </summary>
    private SpriteRenderer _spriteRenderer;
    private GameObject _thisGameObject;
    public SlotManager SlotManagerScript;

    public Item ItemInSlot;
    public StatusPosition Status;
    /// <summary>
    /// Сделать анимацию перемещения гладким или нет ...
    /// </summary>
    private bool smooth = false; //сделать анимацию передвижения гладким или нет
    private GameObject _moveTo = null;
    private Vector3 moveToVector3;
    public Vector3 ScaleTo;
    public Vector3 DoScaleTo;
    public int IndexSlot; //порядковый номер
    public bool IsMainSlot; //ТРУ если это основной верзний слот с которым происходит перемещения
    public bool IsHide; //ТРУ если слот спрятан но не удален(и должен быть показан через кулдовн)
    public float speed = 15f;
    public int BottleCount = 3;
    public Vector3 scaleMax = new Vector3(0.6f, 0.6f);
    public Vector3 scaleMin = new Vector3(0.0f, 0.0f);
    public GameObject BaseSlot; //ссылка на фон под слотом
    private float timeEveryCheker = 1.0f;
    private float timeEveryChekerTemp;
    private bool soundIsPlaying = false;

    public GameObject MoveTo
    {
        get { return _moveTo; }
        set
        {
            _moveTo = value;
            // Each new target restarts the delay before arrival is checked.
            timeEveryCheker = timeEveryChekerTemp;
        }
    }
    public Transform Parent
    {
        get { return _thisTransform.parent; }
        set { _thisTransform.parent = value; }
    }
    // Use this for initialization
    void Start()
    {
        timeEveryChekerTemp = timeEveryCheker;
        // Starts as Recreating so no arrival logic runs until DoShowSlot places an item.
        Status = StatusPosition.Recreating;
        _thisTransform = transform;
        _baseTransform = BaseSlot.transform;
        _thisGameObject = gameObject;
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
        _spriteRenderer = GetComponent<SpriteRenderer>();

        if (IsMainSlot) Status = StatusPosition.MainSlot;
    }
    void Update()
    {
        if (MoveTo != null && !SlotManagerScript.PlayerManagerScript.IsGamePaused)
        {
            // Lerp slows down near the target and may never reach it exactly; the 0.0001
            // squared-distance check (0.01 units) counts it as arrived.
            if (smooth) _thisTransform.position = Vector2.Lerp(_thisTransform.position, moveToVector3, Time.deltaTime * (speed * SlotManagerScript.PlayerManagerScript.PlayerSpeed));
            else _thisTransform.position = Vector2.MoveTowards(_thisTransform.position, moveToVector3, Time.deltaTime * (speed * SlotManagerScript.PlayerManagerScript.PlayerSpeed));
            float sqrDist = (moveToVector3 - _thisTransform.position).sqrMagnitude;

            //звук в слоте
            if (sqrDist <= 0.0001f)
            {
                // soundIsPlaying makes the arrival sound play once per move; MoveSlotTo resets it.
                if (Status == StatusPosition.MoveToPart && !soundIsPlaying)
                {
                    SlotManagerScript.SoundsPlayScript.AudioEndSlot.Play();
                    soundIsPlaying = true;
                }
                if (Status == StatusPosition.MoveToSlotBase && !soundIsPlaying)
                {
                    SlotManagerScript.SoundsPlayScript.AudioEndSlotBase.Play();
                    soundIsPlaying = true;
                }
            }

            //чужая фигня
            if (SlotManagerScript.GetNullPartAlreadyId() && Status == StatusPosition.InPart) SlotManagerScript.SetFreezeForPartBases(SlotManagerScript.CheckCraftPartsCorrectIsGood()); //для остановки кадра партслота

            // Part and base moves skip the arrival checks for timeEveryCheker seconds (1 s by
            // default) after a target is set.
            if (timeEveryCheker > 0.0f)
            {
                if (Status == StatusPosition.MoveToPart || Status == StatusPosition.MoveToSlotBase)
                {
                    timeEveryCheker -= 1.0f * Time.deltaTime;
                    return;
                }
            }
            // While any slot is flying to the inventory, part arrivals are held so the craft check
            // waits.
            bool invIsFull = SlotManagerScript.CheckSlotsIsMoveToInv();
            //когда слот долетает до базового расположения, проверяем, слот в базе или в напарниках
            if (sqrDist <= 0.0001 && !SlotManagerScript.IsDoReincAegis)
            {
                _spriteRenderer.sortingLayerName = "InGameSlots";
                //только для партслотов
                if (Status == StatusPosition.MoveToPart && !invIsFull)
                {
                    Status = StatusPosition.InPart;
                    MoveTo.GetComponent<PartSlot_base>().ItemIdInPart = ItemInSlot.Id;
                }
                if (Status == StatusPosition.MoveToSlotBase) Status = StatusPosition.InSlotBase;
                if (Status == StatusPosition.MoveToInv)
                {
                    Status = StatusPosition.InInv;
                    SlotInv_base sloti = MoveTo.GetComponent<SlotInv_base>();

                    // The item moves to the inventory; this slot is hidden and emptied until
                    // DoShowSlot.
                    sloti.AddItemToInv(ItemInSlot.Id, 0, false); //добавляем предмет в инвентарь
                    IsHide = true;
                    ItemInSlot = null;
                    _spriteRenderer.sprite = null;
                    SlotManagerScript.ReCheckAllInvForCooldownUpdate();

                    if (sloti.IsBottleMovedToSlotInv) sloti.IsBottleMovedToSlotInv = false;


                }
                // Snapping removes the leftover Lerp distance.
                _thisTransform.position = moveToVector3;

                if (Status != StatusPosition.MoveToPart) MoveTo = null;
                else if (!invIsFull) MoveTo = null;

                // The craft check runs only once no part slot is empty and this slot has landed in
                // a part.
                if (SlotManagerScript.GetNullPartAlreadyId() && Status == StatusPosition.InPart && !invIsFull)
                {
                    if (SlotManagerScript.CheckCraftPartsCorrectIsGood())
                    {
                        Status = StatusPosition.Recreating;

                        Debug.Log("ПРЕДМЕТ СОБРАН");
                        SlotManagerScript.AllPartSlotsIsGood();
                    }
                    else
                    {
                        Debug.Log("ВЫ ОШИБЛИСЬ");
                        SlotManagerScript.AllPartSlotsIsBad();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Для смены спрайта бутылки в зависимости от бутылочного счетчика
    /// </summary>
    public void SetBottleSprite()
    {
        // BottleCount indexes BottleSpritesList, so it must stay inside that list.
        _spriteRenderer.sprite = SlotManagerScript.BottleSpritesList[BottleCount];
    }
    /// <summary>
    /// Дооткрывает слот - вследствии старта игры. или просто откроет кулдовн к следующей выдачи таймера
    /// </summary>
    public void DoShowSlot()
    {
        if (IsHide)
        {
            IsHide = false;
            _thisGameObject.SetActive(true);
        }
        // Refills the slot from the manager pool: normal slots take SlotItem[IndexSlot], the main
        // slot takes MainItem.
        DoScaleTo = scaleMax;
        BottleCount = 3;
        Parent = null;
        _thisTransform.position = _baseTransform.position;
        Item itemRand;

        if (!IsMainSlot)
        {
            itemRand = SlotManagerScript.SlotItem[IndexSlot];
            _thisTransform.localScale = new Vector3(0.6f, 0.6f);
        }
        else itemRand = SlotManagerScript.MainItem;

        // Fields are copied into this slot's own Item, so changes do not reach the pool item.
        if (ItemInSlot == null) ItemInSlot = new Item();
        ItemInSlot.Id = itemRand.Id;
        ItemInSlot.Name = itemRand.Name;
        ItemInSlot.Type = itemRand.Type;
        ItemInSlot.SpriteName = itemRand.SpriteName;

        _spriteRenderer.sprite = itemRand.Sprite;
        Status = StatusPosition.InSlotBase;

        SlotManagerScript.SetDefaultPositionForMovePartBases(); //обнуляем позицию копирования

        SlotManagerScript.PlayerManagerScript.IsRegenMPbeforeRecreate = false; //команда востановления манны
    }


    /// <summary>
    /// Если таргет это партбейс, то позиция завершения берется из партбейса
    /// </summary>
    public void MoveSlotTo(GameObject toGameObject, int speedMove = 15, bool isSmoothMove = true, bool targetIsPartBase = false)
    {
        soundIsPlaying = false;
        SlotManagerScript.AddSortOrder(IndexSlot);
        _spriteRenderer.sortingLayerName = "InGameSlotsMoving";
        //Внимательно с изменением скоростей для каждого перемещения
        speed = speedMove;
        smooth = isSmoothMove;
        MoveTo = toGameObject;
        if (targetIsPartBase)
        {
            // Part bases give an offset end point instead of their transform position.
            moveToVector3 = toGameObject.GetComponent<PartSlot_base>().EndPositionForMove;
        } //если тогамозит -партбейс, то смещаем позицию завершения
        else moveToVector3 = MoveTo.transform.position;
        // Status must be set to a MoveTo state before this call, or ScaleTo keeps its old value.
        switch (Status)
        {
            case StatusPosition.MoveToSlotBase: ScaleTo = new Vector3(0.6f, 0.6f, 0.6f); break;
            case StatusPosition.MoveToPart: ScaleTo = new Vector3(1.0f, 1.0f, 1.0f); break;
            case StatusPosition.MoveToInv: ScaleTo = new Vector3(0.55f, 0.55f, 0.55f); break;
        }
    }
    /// <summary>
    /// кидает слот на основное место, тоесть для генерации следующего рандомного предмета из общепула
    /// </summary>
    public void ReCreateRandomSlot()
    {
        MoveTo = null;
        Status = StatusPosition.Recreating;
        // The delay shrinks as PlayerSpeed grows; e.g. at speed 2 the slot returns after 0.5 s.
        Invoke("DoShowSlot", 1.0f / SlotManagerScript.PlayerManagerScript.PlayerSpeed);
    }
    /// <summary>
    /// вызывается для установки слота в пустой
    /// </summary>
    public void SetSlotNull()
    {
        ItemInSlot = null;
        _spriteRenderer.sprite = null;
    }
}
