/*
 * Animates one property of a UI element or sprite with DOTween between a start, a target and a
 * hide value: anchored or local position, local rotation, scale, RectTransform size, Graphic or
 * SpriteRenderer color, or CanvasGroup alpha. Show snaps to the start value and tweens to the
 * target, while Hide snaps to the target and tweens to the hide value. SetShow, SetTarget and
 * SetHide kill running tweens and jump straight to one value. Enabled instances register in a
 * static list, so static methods can drive every instance sharing a tweenName. TweenOver runs on
 * completion, fires the callback and event, applies the activation rule to rootTarget and may
 * chain to another name.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

namespace milaTor.Widget
{
    /// <summary>
    /// UI TWeen class
    /// </summary>
    public class UITween : MonoBehaviour
    {
        #region 編輯器公開變數區
        /// <summary>
        /// Every switch in Show, Hide, the Set methods and the Update value tools has one case per
        /// enum value, so this field alone decides which property and which value fields are
        /// touched.
        /// </summary>
        public UITweenType tweenType;//动画类型
        /// <summary>
        /// Key for every static name method, matched by exact string equality. An empty string is
        /// never matched, because each of those methods returns at once on an empty id.
        /// </summary>
        public string tweenName;//动画名称

        /// <summary>
        /// 动作相關參數
        /// </summary>
        public float showTime = 0.5f;
        public float hideTime = 0.5f;
        /// <summary>
        /// Used twice by Show: as SetDelay on the tweener and as the delay of the calls that send
        /// the show message and fire the start event, so all of them begin together. The snap to
        /// the start value still happens immediately, so the object sits at the start value during
        /// the delay.
        /// </summary>
        public float showDelayTime;
        /// <summary>
        /// Hide uses this both as SetDelay on its tweener and as the delay of the hide message;
        /// unlike Show, Hide fires no start event.
        /// </summary>
        public float hideDelayTime;
        /// <summary>
        /// ease 標準線型
        /// </summary>
        public Ease showEase = Ease.Linear;
        /// <summary>
        /// When true, Show eases with showAnimationCurve and ignores showEase; useHideAnmation does
        /// the same for Hide with hideAnimationgCurve and hideEase.
        /// </summary>
        public bool useShowAnmation;
        public AnimationCurve showAnimationCurve = new AnimationCurve();
        public AnimationCurve hideAnimationgCurve = new AnimationCurve();
        public Ease hideEase = Ease.Linear;
        public bool useHideAnmation;

        /// <summary>
        /// Passed to SetUpdate on every tweener so the tween runs on unscaled time when true, and
        /// to the delayed message and chain calls.
        /// </summary>
        public bool ignoreTimeScale = true;//是否忽略时间缩放

        /// <summary>
        /// Passed to SetLoops with showLoopType; OnComplete, and so TweenOver, runs only after the
        /// last loop. Example: 2 loops with LoopType.Yoyo goes start to target and back, so
        /// TweenOver sees the object at the start value. With -1 the tween never completes, so
        /// TweenOver, the over event and any chain never run.
        /// </summary>
        public int showLoopTime = 1; //播放循环次数 -1 代表无限
        public LoopType showLoopType; //循环类型  
        public int hideLoopTime = 1;
        public LoopType hideLoopType;

        /// <summary>
        /// Read once in Start. If both flags are set, this instance gets Show twice: once directly
        /// and once through the name search, which also matches itself.
        /// </summary>
        public bool autoPlay = false;//自动播放
        public bool autoPlayThisID = false;//自动播放根据此id播放所有此 id的组件

        /// <summary>
        /// Set true as soon as a tweener is created, even during its delay, and set false by
        /// TweenOver and the Set methods. GetIsTweening reads it across all registered instances of
        /// a name.
        /// </summary>
        public bool isTweening = false;//是否正在播放动画

        /// <summary>
        /// When true, Show and Hide skip the snap to a start value, and SetRelative turns the end
        /// value into an offset from the current value. Example: anchored at (100,0,0) with
        /// showTargetPosition (50,0,0), Show ends at (150,0,0), and each further Show adds another
        /// 50. The Set methods ignore this flag and assign absolute values.
        /// </summary>
        public bool isRelated = false;//是否是相对值 
        /// <summary>
        /// For uiPosition only: false drives RectTransform.anchoredPosition3D, true drives
        /// transform.localPosition. GetPositionValue follows the same choice, so the captured and
        /// the tweened values stay on one coordinate system.
        /// </summary>
        public bool isTransfromPosition = false;

        /// <summary>
        /// For uiColor only: true reads and tweens the SpriteRenderer color, false the UI Graphic
        /// color.
        /// </summary>
        public bool isSprite = false;//组件形式  对于颜色变化有区别

        /// <summary>
        /// Show and SetTarget set isShow, while Hide and SetHide set isHide; SetShow also sets
        /// isHide. SetActive reads them to pick the activation rule, TweenOver reads them to pick
        /// the chain, and the ingorePreState checks read them to skip instances. Both start false
        /// unless serialized otherwise, so Awake then changes nothing.
        /// </summary>
        public bool isShow = false;
        public bool isHide = false;

        /// <summary>
        /// 过渡结束后 如果这个前置变量 又一个指定下一个动作的Id 那么会直接播放 下个id过渡动效
        /// good for like loading button big panel
        /// </summary>
        public bool useTweenOverCall;

        /// <summary>
        /// show 结束后播放那个
        /// </summary>
        public string ShowOverNextIDToPlayer = string.Empty;
        /// <summary>
        /// hide 结束后播放那个
        /// </summary>
        public string HideOverNextIDToPlayer = string.Empty;


        /// <summary>
        /// Zero runs the chained name synchronously inside TweenOver; any other value, negative
        /// included, schedules it with DOVirtual.DelayedCall. HideOverNextIDToPlayerDelay works the
        /// same way for the hide chain.
        /// </summary>
        public float ShowOverNextIDToPlayerDelay;
        public float HideOverNextIDToPlayerDelay;

        /// <summary>
        /// True makes the chain call ShowTween on the next name with ingorePreState true; false
        /// calls HideTween, whose default also ignores the previous state. HideOverIsUseShow plays
        /// the same role for the hide chain.
        /// </summary>
        public bool showOverIsUseShow = true;//下一个id播放的是 show的动效 
        public bool HideOverIsUseShow = true;//按照show的方式播放  如果为false 那么就是hide的方式播放

        //UI 动效所需支持参数
        public Vector3 showStartPosition;
        /// <summary>
        /// Each property has a start, target and hide triple. Show goes start to target, and Hide
        /// goes target to hide. Only the triple matching tweenType is ever read.
        /// </summary>
        public Vector3 showTargetPosition;
        public Vector3 hidePosition;

        public Vector3 showStartAngle;
        public Vector3 showTargetAngle;
        public Vector3 hideAngle;

        public Vector3 showStartScale;
        public Vector3 showTargetScale;
        public Vector3 hideScale;

        public Vector2 showStartSize;
        public Vector2 showTargetSize;
        public Vector2 hideSize;

        public Color showStartColor;
        public Color showTargetColor;
        public Color hideColor;

        /// <summary>
        /// Used only by CanvasGroupAlpha, and only when the object has a CanvasGroup. Without one,
        /// Show and Hide create no tweener for this type.
        /// </summary>
        public float startAlpha;
        public float showTargetAlpha;
        public float hideAlpha = 0;

        /// <summary>
        /// SetActive applies hideActive when isHide and showActive when isShow. Show and Hide both
        /// activate rootTarget at once so the animation is visible, and the rule is applied when
        /// TweenOver runs. Example: showActive true and hideActive false: Hide turns the root on,
        /// tweens, then TweenOver turns it off.
        /// </summary>
        public bool hideActive = false;//Ui物体  Show 时激活 hide 时关闭

        public bool showActive = true;//ui 物体show 时激活
        /// <summary>
        /// May be this GameObject or another one. When it contains this component, turning it off
        /// disables the component, and OnDisable removes it from the static list. Name-based calls
        /// then no longer reach this instance until something activates it again.
        /// </summary>
        public GameObject rootTarget;// 控制根节点

        /// <summary>
        /// Registry of instances whose OnEnable has run and whose OnDisable has not, shared by all
        /// instances. Each name method scans it linearly. It is not filled in edit mode, where
        /// OnEnable does not run, which is why the Set methods search the scene there instead.
        /// </summary>
        private static List<UITween> totalTweenList = new List<UITween>();
        #endregion 編輯器公開變數區

        private UITween m_handler;
        /// <summary>
        /// One-shot completion callback: TweenOver invokes it and then clears it. It is set by
        /// PerformOnHideTweens, and PaterConfigureFromPrefabTween copies the delegate as well.
        /// </summary>
        public System.Action OverCallBack;
        /// <summary>
        /// 返回控制器
        /// </summary>
        /// <returns></returns>
        public UITween GetTweenHandler()
        {
            return m_handler;
        }
        #region method

        #region Unity Function
        /// <summary>
        /// Applies the activation rule from the serialized isShow and isHide before Start, so a
        /// root saved as shown or hidden gets the matching active state before any auto play.
        /// </summary>
        void Awake()
        {
            isTweening = false;
            SetActive();
        }
        // Use this for initialization
        void Start()
        {
            // Start runs after Awake and OnEnable of the objects loaded with it, so the name
            // search for autoPlayThisID already finds every active instance with the same
            // tweenName.
            if (autoPlay)
            {
                Show();
            }
            if (autoPlayThisID)
            {
                UITween.ShowTween(tweenName, true);
            }
        }

        /// <summary>
        /// Together with OnEnable this keeps the registry equal to the set of enabled instances.
        /// Any deactivation, including one caused by SetActive here, takes the instance out.
        /// </summary>
        void OnDisable()
        {
            RemoveTweenFromList(this);
        }

        /// <summary>
        /// The Contains check in AddTweenToList keeps one entry per instance however often the
        /// object is re-enabled.
        /// </summary>
        void OnEnable()
        {
            AddTweenToList(this);
        }

        static public bool ShowDebug = true;
        #endregion Unity Function

        #region Function
        /// <summary>
        /// Does nothing without rootTarget, or when both flags are false. If both flags are true,
        /// the isHide branch runs last and decides the final state.
        /// </summary>
        void SetActive()
        {
            if (rootTarget)
            {
                if (isShow)
                {
                    if (showActive)
                    {
                        rootTarget.SetActive(true);
                    }
                    else
                    {
                        rootTarget.SetActive(false);
                    }
                }
                if (isHide)
                {
                    if (hideActive)
                    {
                        rootTarget.SetActive(true);
                    }
                    else
                    {
                        rootTarget.SetActive(false);
                    }
                }
            }
        }

        #region Get Componet
        private RectTransform rectTransform;

        /// <summary>
        /// 獲取
        /// </summary>
        /// <returns></returns>
        public RectTransform GetRectTrandform()
        {
            // A null result is not cached, so a missing component is looked up again on every
            // call; the other lazy getters below work the same way.
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            return rectTransform;
        }

        /// <summary>
        /// Any UI Graphic, such as an Image or Text, supplies the color for uiColor when isSprite
        /// is false.
        /// </summary>
        private Graphic image;

        public Graphic GetImage()
        {
            if (image == null)
            {
                image = GetComponent<Graphic>();
            }
            return image;
        }

        private CanvasGroup canvasGroup;

        public CanvasGroup GetCanvasGroup()
        {
            if (canvasGroup == null)
            {
                canvasGroup = GetComponent<CanvasGroup>();
            }
            return canvasGroup;
        }
        /// <summary>
        /// Adds a CanvasGroup only when none exists. The cache stays null here, so the next
        /// GetCanvasGroup call finds the new component with GetComponent.
        /// </summary>
        public void CheckAndAddCanvasGroup()
        {
            if (GetCanvasGroup() == null)
            {
                this.gameObject.AddComponent<CanvasGroup>();
            }
        }

        private SpriteRenderer spriteRenderer;

        public SpriteRenderer GetSpriteRender()
        {
            if (spriteRenderer == null)
            {
                spriteRenderer = GetComponent<SpriteRenderer>();
            }
            return spriteRenderer;
        }
        #endregion

        #region Public 
        /// <summary>
        /// 生命周期
        /// 根据类型 显示
        /// </summary>
        public void Show()
        {
            // The root is switched on regardless of showActive so the tween is visible; showActive
            // is applied only when TweenOver runs SetActive.
            if (rootTarget)
            {
                rootTarget.SetActive(true);
            }
            // The flags are set before the tween so that TweenOver, SetActive and the chain see
            // this as a show, even if the tween was started earlier by another call.
            isShow = true;
            isHide = false;
            // SendMessage calls a method of that name on every MonoBehaviour of this GameObject;
            // DontRequireReceiver keeps it silent when none exists.
            DOVirtual.DelayedCall(showDelayTime, () =>
            {
                SendMessage("YILIUIShow", SendMessageOptions.DontRequireReceiver);
            }, ignoreTimeScale);
            DOVirtual.DelayedCall(showDelayTime, () =>
            {
                DoTweenStartEvent();
            });
            // Stays null when no case builds a tweener, which only happens for CanvasGroupAlpha
            // without a CanvasGroup. Then isTweening is unchanged and TweenOver never runs, but
            // the message and start event still fire.
            Tweener mTweener = null;
            switch (tweenType)
            {
                #region UIPosition
                case UITweenType.uiPosition:
                    if (!isTransfromPosition)
                    {
                        // Each case builds the same chain: SetDelay, then SetLoops, then SetUpdate
                        // with ignoreTimeScale, then SetRelative with isRelated, with TweenOver as
                        // OnComplete. Example: showDelayTime 0.3 and showTime 0.5 with one loop
                        // moves from 0.3 s to 0.8 s, and TweenOver runs at about 0.8 s.
                        if (!isRelated)
                        {
                            GetRectTrandform().anchoredPosition3D = showStartPosition;
                        }
                        //播放过程
                        mTweener = GetRectTrandform().DOAnchorPos3D(showTargetPosition, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        // Set at once rather than after the delay, so GetIsTweening already
                        // reports true while the tween waits.
                        isTweening = true;
                    }
                    else
                    {
                        if (!isRelated)
                        {
                            this.transform.localPosition = showStartPosition;
                        }
                        //播放过程
                        mTweener = this.transform.DOLocalMove(showTargetPosition, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                #endregion UIPosition
                #region UIRotation
                case UITweenType.uiRotate:
                    // The start angle is written through localEulerAngles, and the tween uses
                    // DOLocalRotate with its default rotate mode.
                    if (!isRelated)
                    {
                        this.transform.localEulerAngles = showStartAngle;
                    }
                    //播放过程
                    mTweener = this.transform.DOLocalRotate(showTargetAngle, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion UIRotation
                #region UIScale
                case UITweenType.uiScale:
                    if (!isRelated)
                    {
                        this.transform.localScale = showStartScale;
                    }
                    mTweener = this.transform.DOScale(showTargetScale, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion UIScale
                #region RectTransform 专用
                case UITweenType.uiRectTransfrom:
                    // sizeDelta is the size relative to the anchors, so it equals the visible
                    // width and height only when the anchors meet at one point.
                    if (!isRelated)
                    {
                        GetRectTrandform().sizeDelta = showStartSize;
                    }
                    mTweener = GetRectTrandform().DOSizeDelta(showTargetSize, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion RectTransform 专用
                #region Color 
                case UITweenType.uiColor:
                    // DOColor tweens all four channels, so alpha changes too when the start and
                    // target colors differ in alpha.
                    if (!isSprite)
                    {
                        if (!isRelated)
                        {
                            GetImage().color = showStartColor;
                        }
                        mTweener = GetImage().DOColor(showTargetColor, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    else
                    {
                        if (!isRelated)
                        {
                            GetSpriteRender().color = showStartColor;
                        }
                        mTweener = GetSpriteRender().DOColor(showTargetColor, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                #endregion Color
                #region UIAlpha
                case UITweenType.CanvasGroupAlpha:
                    // Without a CanvasGroup this case builds no tweener. Only the Update value
                    // tools add one automatically.
                    if (GetCanvasGroup())
                    {
                        if (!isRelated)
                        {
                            GetCanvasGroup().alpha = startAlpha;
                        }
                        mTweener = GetCanvasGroup().DOFade(showTargetAlpha, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                    #endregion UIAlpha
            }
            // The ease is set right after the tweener is built in the same call. A custom curve
            // takes the place of the Ease value.
            if (mTweener != null)
            {
                if (useShowAnmation)
                {
                    mTweener.SetEase(showAnimationCurve);
                }
                else
                {
                    mTweener.SetEase(showEase);
                }
            }
        }

        /// <summary>
        /// hide
        /// </summary>
        /// <param name="callBack"></param>
        public void PerformOnHideTweens(System.Action callBack = null)
        {
            // Replaces any callback still pending, and a null argument clears it. If Hide builds
            // no tweener, the callback stays stored and runs at the next TweenOver.
            OverCallBack = callBack;
            Hide();
        }
        /// <summary>
        /// 生命周期
        /// 根据类型 隐藏
        /// </summary>
        public void Hide()
        {
            // The root is switched on even for a hide so the hide animation can be seen;
            // hideActive decides the final state when TweenOver runs.
            if (rootTarget)
            {
                rootTarget.SetActive(true);
            }
            isShow = false;
            isHide = true;
            // Unlike Show, no start event is fired here; only the hide message is sent after the
            // delay.
            DOVirtual.DelayedCall(hideDelayTime, () =>
            {
                SendMessage("YILIUIHide", SendMessageOptions.DontRequireReceiver);
            }, ignoreTimeScale);
            Tweener mTweener = null;

            switch (tweenType)
            {
                #region UIPosition
                case UITweenType.uiPosition:
                    if (!isTransfromPosition)
                    {
                        // Hide starts from the show target, not the current value. Example: a Hide
                        // called halfway through a Show jumps to showTargetPosition first and then
                        // moves to hidePosition.
                        if (!isRelated)
                        {
                            GetRectTrandform().anchoredPosition3D = showTargetPosition;
                        }
                        //播放过程
                        mTweener = GetRectTrandform().DOAnchorPos3D(hidePosition, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    else
                    {
                        if (!isRelated)
                        {
                            this.transform.localPosition = showTargetPosition;
                        }
                        //播放过程
                        mTweener = this.transform.DOLocalMove(hidePosition, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                    #endregion UIPosition
                #region UIRotation
                case UITweenType.uiRotate:
                    if (!isRelated)
                    {
                        this.transform.localEulerAngles = showTargetAngle;
                    }
                    //播放过程
                    mTweener = this.transform.DOLocalRotate(hideAngle, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion UIRotation
                #region UIScale
                case UITweenType.uiScale:
                    if (!isRelated)
                    {
                        this.transform.localScale = showTargetScale;
                    }
                    mTweener = this.transform.DOScale(hideScale, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion UIScale
                #region RectTransform 专用
                case UITweenType.uiRectTransfrom:
                    if (!isRelated)
                    {
                        GetRectTrandform().sizeDelta = showTargetSize;
                    }
                    mTweener = GetRectTrandform().DOSizeDelta(hideSize, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                    isTweening = true;
                    break;
                #endregion RectTransform 专用
                #region Color 
                case UITweenType.uiColor:
                    if (!isSprite)
                    {
                        if (!isRelated)
                        {
                            GetImage().color = showTargetColor;
                        }
                        mTweener = GetImage().DOColor(hideColor, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    else
                    {
                        if (!isRelated)
                        {
                            GetSpriteRender().color = showTargetColor;
                        }
                        mTweener = GetSpriteRender().DOColor(hideColor, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                #endregion Color
                #region UIAlpha
                case UITweenType.CanvasGroupAlpha:
                    if (GetCanvasGroup())
                    {
                        if (!isRelated)
                        {
                            GetCanvasGroup().alpha = showTargetAlpha;
                        }
                        mTweener = GetCanvasGroup().DOFade(hideAlpha, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(TweenOver);
                        isTweening = true;
                    }
                    break;
                    #endregion UIAlpha
            }
            // Same ease choice as Show, but with the hide curve, flag and Ease.
            if (mTweener != null)
            {
                if (useHideAnmation)
                {
                    mTweener.SetEase(hideAnimationgCurve);
                }
                else
                {
                    mTweener.SetEase(hideEase);
                }
            }
        }



        /// <summary>
        /// 设置直接显示 暂时关闭
        /// </summary>
        public void SetShow()
        {
            // The flags are left as for a hidden state, so SetActive at the end applies hideActive
            // to rootTarget. Name calls with ingorePreState false also treat this instance as
            // hidden, not shown.
            isHide = true;
            isShow = false;
            // The start event fires immediately here, with no delay and no message.
            DoTweenStartEvent();
            switch (tweenType)
            {
                #region UIPosition
                case UITweenType.uiPosition:
                    if (!isTransfromPosition)
                    {
                        // DOKill with false stops the tweens without completing them, so their
                        // OnComplete, TweenOver, never runs. The target is the transform itself,
                        // so this also kills any other tween on that transform, such as one from
                        // another UITween on the same object rotating or scaling it.
                        GetRectTrandform().DOKill(false);
                        GetRectTrandform().anchoredPosition3D = showStartPosition;
                    }
                    else
                    {
                        this.transform.DOKill(false);
                        this.transform.localPosition = showStartPosition;
                    }
                    isTweening = false;
                    break;
                #endregion UIPosition
                #region UIRotation
                case UITweenType.uiRotate:
                    this.transform.DOKill(false);
                    this.transform.localEulerAngles = showStartAngle;
                    isTweening = false;
                    break;
                #endregion UIRotation
                #region UIScale
                case UITweenType.uiScale:

                    this.transform.DOKill(false);
                    this.transform.localScale = showStartScale;
                    isTweening = false;
                    break;
                #endregion UIScale
                #region RectTransform 专用
                case UITweenType.uiRectTransfrom:

                    // On a UI object the RectTransform is the transform, so this also stops
                    // position, rotation and scale tweens on it.
                    DOTween.Kill(GetRectTrandform(), false);
                    GetRectTrandform().sizeDelta = showStartSize;
                    isTweening = false;
                    break;
                #endregion RectTransform 专用
                #region Color 
                case UITweenType.uiColor:
                    if (!isSprite)
                    {
                        // Only tweens whose target is this Graphic or SpriteRenderer are stopped;
                        // transform tweens keep running.
                        DOTween.Kill(GetImage(), false);
                        GetImage().color = showStartColor;
                        isTweening = false;
                    }
                    else
                    {
                        DOTween.Kill(GetSpriteRender(), false);
                        GetSpriteRender().color = showStartColor;
                        isTweening = false;

                    }
                    isTweening = false;
                    break;
                #endregion Color
                #region UIAlpha
                case UITweenType.CanvasGroupAlpha:
                    if (GetCanvasGroup())
                    {
                        // isTweening is only reset when a CanvasGroup exists, matching the cases
                        // where Show or Hide could have started a tween.
                        DOTween.Kill(GetCanvasGroup(), false);
                        GetCanvasGroup().alpha = startAlpha;
                        isTweening = false;
                    }
                    break;
                    #endregion UIAlpha
            }
            // Runs last, so any activation change and the OnDisable registry removal it may cause
            // happen after the value is written.
            SetActive();
        }

        /// <summary>
        /// 设置  target show 显示状态  继续停止
        /// </summary>
        public void SetTarget()
        {
            // Jumps to the end of a show without playing it: no message and no events.
            // OverCallBack and chaining are left untouched.
            isShow = true;
            isHide = false;
            switch (tweenType)
            {
                #region UIPosition
                case UITweenType.uiPosition:
                    if (!isTransfromPosition)
                    {
                        GetRectTrandform().DOKill(false);
                        GetRectTrandform().anchoredPosition3D = showTargetPosition;
                    }
                    else
                    {
                        this.transform.DOKill(false);
                        this.transform.localPosition = showTargetPosition;
                    }
                    isTweening = false;
                    break;
                #endregion UIPosition
                #region UIRotation
                case UITweenType.uiRotate:
                    this.transform.DOKill(false);
                    this.transform.localEulerAngles = showTargetAngle;
                    isTweening = false;
                    break;
                #endregion UIRotation
                #region UIScale
                case UITweenType.uiScale:

                    this.transform.DOKill(false);
                    this.transform.localScale = showTargetScale;
                    isTweening = false;
                    break;
                #endregion UIScale
                #region RectTransform 专用
                case UITweenType.uiRectTransfrom:

                    DOTween.Kill(GetRectTrandform(), false);
                    GetRectTrandform().sizeDelta = showTargetSize;
                    isTweening = false;
                    break;
                #endregion RectTransform 专用
                #region Color 
                case UITweenType.uiColor:
                    if (!isSprite)
                    {
                        DOTween.Kill(GetImage(), false);
                        GetImage().color = showTargetColor;
                        isTweening = false;
                    }
                    else
                    {
                        DOTween.Kill(GetSpriteRender(), false);
                        GetSpriteRender().color = showTargetColor;
                        isTweening = false;

                    }
                    isTweening = false;
                    break;
                #endregion Color
                #region UIAlpha
                case UITweenType.CanvasGroupAlpha:
                    if (GetCanvasGroup())
                    {
                        DOTween.Kill(GetCanvasGroup(), false);
                        GetCanvasGroup().alpha = showTargetAlpha;
                        isTweening = false;
                    }
                    break;
                    #endregion UIAlpha
            }
            // With isShow set, rootTarget follows showActive just as after a completed Show.
            SetActive();
        }

        /// <summary>
        /// 设置直接隐藏
        /// </summary>
        public void SetHide()
        {
            // Jumps to the hidden state. Unlike TweenOver, this fires only the over event; it does
            // not run or clear OverCallBack and does not chain.
            isShow = false;
            isHide = true;
            // The over event fires before the value is written and before rootTarget changes, so
            // its listeners see the state from before the jump.
            DoTweenOverEvent();
            switch (tweenType)
            {
                #region UIPosition
                case UITweenType.uiPosition:
                    if (!isTransfromPosition)
                    {
                        GetRectTrandform().DOKill(false);
                        GetRectTrandform().anchoredPosition3D = hidePosition;
                    }
                    else
                    {
                        this.transform.DOKill(false);
                        this.transform.localPosition = hidePosition;
                    }
                    isTweening = false;
                    break;
                #endregion UIPosition
                #region UIRotation
                case UITweenType.uiRotate:
                    this.transform.DOKill(false);
                    this.transform.localEulerAngles = hideAngle;
                    isTweening = false;
                    break;
                #endregion UIRotation
                #region UIScale
                case UITweenType.uiScale:

                    this.transform.DOKill(false);
                    this.transform.localScale = hideScale;
                    isTweening = false;
                    break;
                #endregion UIScale
                #region RectTransform 专用
                case UITweenType.uiRectTransfrom:

                    DOTween.Kill(GetRectTrandform(), false);
                    GetRectTrandform().sizeDelta = hideSize;
                    isTweening = false;
                    break;
                #endregion RectTransform 专用
                #region Color 
                case UITweenType.uiColor:
                    if (!isSprite)
                    {
                        DOTween.Kill(GetImage(), false);
                        GetImage().color = hideColor;
                        isTweening = false;
                    }
                    else
                    {
                        DOTween.Kill(GetSpriteRender(), false);
                        GetSpriteRender().color = hideColor;
                        isTweening = false;

                    }
                    isTweening = false;
                    break;
                #endregion Color
                #region UIAlpha
                case UITweenType.CanvasGroupAlpha:
                    if (GetCanvasGroup())
                    {
                        DOTween.Kill(GetCanvasGroup(), false);
                        GetCanvasGroup().alpha = hideAlpha;
                        isTweening = false;
                    }
                    break;
                    #endregion UIAlpha
            }
            // With isHide set, rootTarget follows hideActive; turning it off can disable this
            // component and drop it from the registry.
            SetActive();
        }
        /// <summary>
        /// 显示所有此名字的物体动效
        /// </summary>
        public void ShowAllThisName()
        {
            // Only this instance's flag is checked. Once the check passes, ShowTween ignores the
            // previous state, so every instance with the name replays, including ones already
            // shown.
            if (!isShow)
            {
                UITween.ShowTween(tweenName, true);
            }
        }
        public void HideAllThisName()
        {
            // Same as ShowAllThisName, but guarded by this instance's isHide and calling Hide on
            // all instances with the name.
            if (!isHide)
            {
                UITween.HideTween(tweenName, true);
            }
        }
        public void ShowUIByName()
        {
            // Uses the default ingorePreState true, so it behaves like ShowAllThisName without the
            // isShow check. These methods take no parameters, so UnityEvents can call them.
            UITween.ShowTween(tweenName);
        }
        public void HideUIByName()
        {
            UITween.HideTween(tweenName);
        }
        public void SetUIShowByName()
        {
            UITween.SetTweenShow(tweenName);
        }
        public void SetUITargetByName()
        {
            UITween.SetTweenTarget(tweenName);
        }

        public void SetUIHideByName()
        {
            UITween.SetTweenHide(tweenName);
        }
        /// <summary>
        /// 结束动作
        /// </summary>
        public void TweenOver()
        {
            // Steps run in a fixed order: the callback, the over event, clearing isTweening,
            // SetActive, then the chain. Because the callback is cleared only after it returns, a
            // callback that stores a new one sees it wiped.
            if (OverCallBack != null)
            {
                OverCallBack();
                OverCallBack = null;
            }
            // The over event fires before isTweening is cleared and before SetActive, so listeners
            // still see the root in its animating state.
            DoTweenOverEvent();
            isTweening = false;
            SetActive();
            //是否自动播放下一物体的效果
            if (useTweenOverCall)
            {
                // The chain is chosen from the flags at completion time, not by the call that
                // started the tween. Example: Show, then Hide before the show tween ends: when the
                // show tween completes, isHide is true, so SetActive applies hideActive and the
                // hide chain runs. A name that chains back to itself replays on every completion.
                if (isShow == true && ShowOverNextIDToPlayer != string.Empty)
                {
                    // The delayed branch runs on unscaled time when ignoreTimeScale is true, like
                    // the tween that just finished.
                    if (ShowOverNextIDToPlayerDelay != 0)
                    {
                        DOVirtual.DelayedCall(ShowOverNextIDToPlayerDelay, () =>
                        {
                            ShowOverPlayNextTween();
                        }, ignoreTimeScale);
                    }
                    else ShowOverPlayNextTween();
                }
                // Separate if rather than else: isShow and isHide are kept exclusive by Show and
                // Hide, so at most one chain runs after them.
                if (isHide == true && HideOverNextIDToPlayer != string.Empty)
                {
                    if (HideOverNextIDToPlayerDelay != 0)
                    {
                        DOVirtual.DelayedCall(HideOverNextIDToPlayerDelay, () =>
                        {
                            HideOverPlayNextTween();

                        }, ignoreTimeScale);

                    }
                    else
                    {
                        HideOverPlayNextTween();
                    }
                }
            }
        }

        [SerializeField]
        public UnityEvent TweenStartEvent = new UnityEvent();
        [SerializeField]
        public UnityEvent TweenOverEvent = new UnityEvent();

        /// <summary>
        /// Called by Show after showDelayTime and by SetShow at once. The null check guards against
        /// a null event, which PaterConfigureFromPrefabTween can copy in from a prefab.
        /// </summary>
        public void DoTweenStartEvent()
        {
            if (TweenStartEvent != null)
            {
                TweenStartEvent.Invoke();
            }
        }
        /// <summary>
        /// Called by TweenOver after every completed tween and by SetHide.
        /// </summary>
        public void DoTweenOverEvent()
        {
            if (TweenOverEvent != null)
            {
                TweenOverEvent.Invoke();
            }
        }

        private void ShowOverPlayNextTween()
        {
            // The show branch passes ingorePreState true explicitly, and the hide branch uses
            // HideTween's default, which is also true. Either way every registered instance with
            // the next name is driven.
            if (showOverIsUseShow)
            {
                UITween.ShowTween(ShowOverNextIDToPlayer, true);
            }
            else
            {
                UITween.HideTween(ShowOverNextIDToPlayer);
            }
        }
        private void HideOverPlayNextTween()
        {
            // Same choice as ShowOverPlayNextTween, for the name set to follow a completed hide.
            if (HideOverIsUseShow)
            {
                UITween.ShowTween(HideOverNextIDToPlayer, true);
            }
            else
            {
                UITween.HideTween(HideOverNextIDToPlayer);
            }
        }

        static void AddTweenToList(UITween item)
        {
            // A linear Contains check keeps each instance in the list at most once.
            if (!totalTweenList.Contains(item)) totalTweenList.Add(item);
        }


        static void RemoveTweenFromList(UITween item)
        {
            // Remove on an absent item would also be harmless; the check just keeps the two
            // helpers symmetric.
            if (totalTweenList.Contains(item)) totalTweenList.Remove(item);
        }
        #region 静态调用方法
        /// <summary>
        /// 获取对应ui id 是否在动作中
        /// </summary>
        /// <param name="tweenId"></param>
        /// <returns></returns>
        static public bool GetIsTweening(string tweenId)
        {
            // True as soon as any registered instance with the name is tweening; disabled
            // instances are not in the list and never count.
            if (tweenId == string.Empty) return false;
            for (int i = 0; i < totalTweenList.Count; i++)
            {
                if (totalTweenList[i].tweenName == tweenId)
                {
                    if (totalTweenList[i].isTweening)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 静态方式 播放ui动画
        /// </summary>
        /// <param name="tweenId"></param>
        static public void ShowTween(string tweenId, bool ingorePreState = true)
        {
            // With ingorePreState false, instances whose isShow is already true are skipped. The
            // index loop reads Count on each pass, and Show only ever switches rootTarget on, so
            // instances enabled by that activation are appended and visited in the same loop.
            if (tweenId == string.Empty) return;
            for (int i = 0; i < totalTweenList.Count; i++)
            {
                if (totalTweenList[i].tweenName == tweenId)
                {
                    if (ingorePreState || !totalTweenList[i].isShow)
                    {
                        totalTweenList[i].Show();
                    }
                }
            }
        }
        /// <summary>
        /// 显示播放 动画
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ingorePreState"></param>
        static public void ShowTween(List<UITween> list, bool ingorePreState = true)
        {
            // ToArray copies the list, so changes to it made while the loop runs do not affect
            // this call.
            UITween.ShowTween(ingorePreState, list.ToArray());
        }
        /// <summary>
        /// 显示动画state 
        /// </summary>
        /// <param name="ingorePreState"></param>
        /// <param name="array"></param>
        static public void ShowTween(bool ingorePreState, params UITween[] array)
        {
            // These overloads work on the given instances only and never consult the registry, so
            // they also reach disabled instances.
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    if (ingorePreState || !array[i].isShow)
                    {
                        array[i].Show();
                    }
                }
            }
        }
        /// <summary>
        /// Hide动作hide 动画
        /// </summary>
        /// <param name="tweenId"></param>
        static public void HideTween(string tweenId, bool ingorePreState = true)
        {
            // Same loop as ShowTween, with isHide as the state that ingorePreState false skips.
            // Hide also only switches rootTarget on, so the registry only grows during this loop.
            if (tweenId == string.Empty) return;
            for (int i = 0; i < totalTweenList.Count; i++)
            {
                if (totalTweenList[i].tweenName == tweenId)
                {
                    if (ingorePreState || !totalTweenList[i].isHide)
                    {
                        totalTweenList[i].Hide();
                    }
                }
            }
        }
        static public void HideTween(List<UITween> list, bool ingorePreState = true)
        {
            UITween.HideTween(ingorePreState, list.ToArray());
        }
        /// <summary>
        /// Null entries are skipped; the same applies to every params overload below.
        /// </summary>
        static public void HideTween(bool ingorePreState, params UITween[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    if (ingorePreState || !array[i].isHide)
                    {
                        array[i].Hide();
                    }
                }
            }
        }
        /// <summary>
        /// 
        /// 设置直接显示  判断是不是编辑阶段还是运行阶段
        /// </summary>
        /// <param name="tweenId"></param>
        static public void SetTweenShow(string tweenId)
        {

            // An empty id returns at once; otherwise the mode decides where instances are found.
            if (tweenId == string.Empty) return;
            //编辑阶段
            if (!Application.isPlaying)
            {
                // In edit mode the registry is not filled, so the scene is searched instead;
                // FindObjectsOfType returns only active objects by default.
                UITween[] swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetShow();
                    }
                }
                // The second search sees the active states left by the first pass. Instances under
                // a rootTarget that the first pass switched on are found and set here too, and
                // matches found twice get SetShow twice.
                swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetShow();
                    }
                }
            }
            else
            {
                // A copy, since a root turned off here takes its components out of the list.
                List<UITween> tweens = new List<UITween>(totalTweenList);
                // Instances enabled while this loop runs are not in the copy and are not set.
                for (int i = 0; i < tweens.Count; i++)
                {
                    if (tweens[i].tweenName == tweenId)
                    {
                        tweens[i].SetShow();
                    }
                }
            }
        }

        static public void SetTweenShow(List<UITween> list)
        {
            UITween.SetTweenShow(list.ToArray());
        }
        static public void SetTweenShow(params UITween[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    array[i].SetShow();
                }
            }
        }
        /// <summary>
        /// 设置物体显示到板顶
        /// </summary>
        /// <param name="tweenId"></param>
        static public void SetTweenTarget(string tweenId)
        {
            // Same edit mode and play mode split as SetTweenShow, applying SetTarget; an empty id
            // returns at once.
            if (tweenId == string.Empty) return;
            //编辑阶段
            if (!Application.isPlaying)
            {
                UITween[] swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetTarget();
                    }
                }
                // Second scene search with the active states from the first pass, as in
                // SetTweenShow.
                swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetTarget();
                    }
                }
            }
            else
            {
                // A copy, since a root turned off here takes its components out of the list.
                List<UITween> tweens = new List<UITween>(totalTweenList);
                // The loop walks the copy, so instances turned off by SetTarget's SetActive do not
                // disturb the index.
                for (int i = 0; i < tweens.Count; i++)
                {
                    if (tweens[i].tweenName == tweenId)
                    {
                        tweens[i].SetTarget();
                    }
                }
            }
        }

        static public void SetTweenTarget(List<UITween> list)
        {
            UITween.SetTweenTarget(list.ToArray());
        }
        static public void SetTweenTarget(params UITween[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    array[i].SetTarget();
                }
            }
        }


        /// <summary>
        /// 
        /// 设置直接隐藏动作
        /// </summary>
        /// <param name="tweenId"></param>
        static public void SetTweenHide(string tweenId)
        {
            // Same split as SetTweenShow, applying SetHide. Each match fires its over event once
            // per pass.
            if (tweenId == string.Empty) return;
            //编辑阶段
            if (!Application.isPlaying)
            {
                UITween[] swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetHide();
                    }
                }
                // SetHide can switch roots off in the first pass, and inactive objects are not
                // found again here.
                swList = GameObject.FindObjectsOfType<UITween>();
                for (int i = 0; i < swList.Length; i++)
                {
                    if (swList[i].tweenName == tweenId)
                    {
                        swList[i].SetHide();
                    }
                }
            }
            else
            {
                // A copy, since a root turned off here takes its components out of the list.
                List<UITween> tweens = new List<UITween>(totalTweenList);
                // Walking the copy matters most here, because SetHide with hideActive false is the
                // usual way a root gets turned off during this loop.
                for (int i = 0; i < tweens.Count; i++)
                {
                    if (tweens[i].tweenName == tweenId)
                    {
                        tweens[i].SetHide();
                    }
                }
            }
        }

        static public void SetTweenHide(List<UITween> list)
        {
            UITween.SetTweenHide(list.ToArray());
        }
        static public void SetTweenHide(params UITween[] array)
        {
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                {
                    array[i].SetHide();
                }
            }

        }
        #endregion 静态调用方法
        /// <summary>
        /// 预制体参数同步制式方法
        /// 检查内部变量 不一致的话 进行同步
        /// </summary>
        static public void PaterConfigureFromPrefabTween(UITween target, UITween prefab)
        {
            // Copies every setting and the isTweening, isShow and isHide flags from the prefab
            // instance to the target. The private component caches are not copied; each object
            // keeps its own.
            target.tweenType = prefab.tweenType;
            target.tweenName = prefab.tweenName;
            //动作相关参数
            target.showTime = prefab.showTime;
            target.hideTime = prefab.hideTime;
            target.showDelayTime = prefab.showDelayTime;
            target.hideDelayTime = prefab.hideDelayTime;
            target.showEase = prefab.showEase;
            target.useShowAnmation = prefab.useShowAnmation;
            target.useHideAnmation = prefab.useHideAnmation;
            // AnimationCurve is a class, so the target receives a reference to the prefab's curve
            // object: editing the keys on one changes the other.
            target.showAnimationCurve = prefab.showAnimationCurve;
            target.hideAnimationgCurve = prefab.hideAnimationgCurve;
            target.hideEase = prefab.hideEase;
            target.ignoreTimeScale = prefab.ignoreTimeScale;
            //循环相关
            target.showLoopTime = prefab.showLoopTime;
            target.showLoopType = prefab.showLoopType;
            target.hideLoopTime = prefab.hideLoopTime;
            target.hideLoopType = prefab.hideLoopType;
            //自动播放
            target.autoPlay = prefab.autoPlay;
            target.autoPlayThisID = prefab.autoPlayThisID;
            // isTweening is copied too, so a target can report tweening without a running tween
            // until TweenOver or a Set method resets it.
            target.isTweening = prefab.isTweening;
            target.isRelated = prefab.isRelated;
            target.isTransfromPosition = prefab.isTransfromPosition;
            target.isSprite = prefab.isSprite;

            target.isShow = prefab.isShow;
            target.isHide = prefab.isHide;

            target.useTweenOverCall = prefab.useTweenOverCall;
            target.ShowOverNextIDToPlayer = prefab.ShowOverNextIDToPlayer;
            target.HideOverNextIDToPlayer = prefab.HideOverNextIDToPlayer;
            target.ShowOverNextIDToPlayerDelay = prefab.ShowOverNextIDToPlayerDelay;
            target.HideOverNextIDToPlayerDelay = prefab.HideOverNextIDToPlayerDelay;
            target.showOverIsUseShow = prefab.showOverIsUseShow;
            target.HideOverIsUseShow = prefab.HideOverIsUseShow;
            //属性相关
            target.showStartPosition = prefab.showStartPosition;
            target.showTargetPosition = prefab.showTargetPosition;
            target.hidePosition = prefab.hidePosition;

            target.showStartAngle = prefab.showStartAngle;
            target.showTargetAngle = prefab.showTargetAngle;
            target.hideAngle = prefab.hideAngle;

            target.showStartScale = prefab.showStartScale;
            target.showTargetScale = prefab.showTargetScale;
            target.hideScale = prefab.hideScale;

            target.showStartSize = prefab.showStartSize;
            target.showTargetSize = prefab.showTargetSize;
            target.hideSize = prefab.hideSize;

            target.showStartColor = prefab.showStartColor;
            target.showTargetColor = prefab.showTargetColor;
            target.hideColor = prefab.hideColor;

            target.startAlpha = prefab.startAlpha;
            target.showTargetAlpha = prefab.showTargetAlpha;
            target.hideAlpha = prefab.hideAlpha;

            target.hideActive = prefab.hideActive;
            target.showActive = prefab.showActive;

            // A root that points to the prefab's own GameObject is remapped to the target's own
            // GameObject; any other root reference is copied as it is. Example: prefab root equals
            // prefab.gameObject, so target.rootTarget becomes target.gameObject.
            if (prefab.rootTarget != null)
            {
                target.rootTarget = (prefab.rootTarget != prefab.gameObject) ? prefab.rootTarget : target.gameObject;
            }
            else
            {
                target.rootTarget = null;
            }
            // The delegate and both UnityEvents are assigned by reference, so the target shares
            // the prefab's event objects and their listener lists.
            target.OverCallBack = prefab.OverCallBack;

            //event
            target.TweenStartEvent = prefab.TweenStartEvent;
            // After this line both components hold the same UnityEvent instances, so listeners
            // added to one at runtime fire for both.
            target.TweenOverEvent = prefab.TweenOverEvent;
        }
        #endregion Public

        #region 工具按鍵
        /// <summary>
        /// 根据类型 设置初始状态的值
        /// </summary>
        public void UpdateShowStartValue()
        {
            // Captures the current property value into the start field for tweenType, so a start
            // pose can be set up in the scene and recorded.
            switch (tweenType)
            {
                case UITweenType.uiPosition:
                    showStartPosition = GetPositionValue;
                    break;
                case UITweenType.uiRotate:
                    showStartAngle = GetRotationValue;
                    break;
                case UITweenType.uiScale:
                    showStartScale = GetScaleValue;
                    break;
                case UITweenType.uiRectTransfrom:
                    showStartSize = GetUiRectSizeValue;
                    break;
                case UITweenType.uiColor:
                    // The capture runs if either a Graphic or a SpriteRenderer exists, while
                    // GetColorValue picks the component by isSprite.
                    if ((GetComponent<Graphic>() != null) || (GetComponent<SpriteRenderer>() != null))
                    {
                        showStartColor = GetColorValue;
                    }
                    break;
                case UITweenType.CanvasGroupAlpha:
                    // Adds a CanvasGroup first, so AlphaValue has a component to read; a newly
                    // added CanvasGroup has alpha 1.
                    CheckAndAddCanvasGroup();
                    startAlpha = AlphaValue;
                    break;
            }
        }
        /// <summary>
        /// 根据类型 设置 目标值
        /// </summary>
        public void UpdateTargetValue()
        {
            // Same capture as UpdateShowStartValue, but it writes the show target fields that Show
            // tweens toward and Hide starts from.
            switch (tweenType)
            {
                case UITweenType.uiPosition:
                    showTargetPosition = GetPositionValue;
                    break;
                case UITweenType.uiRotate:
                    showTargetAngle = GetRotationValue;
                    break;
                case UITweenType.uiScale:
                    showTargetScale = GetScaleValue;
                    break;
                case UITweenType.uiRectTransfrom:
                    showTargetSize = GetUiRectSizeValue;
                    break;
                case UITweenType.uiColor:
                    if ((GetComponent<Graphic>() != null) || (GetComponent<SpriteRenderer>() != null))
                    {
                        showTargetColor = GetColorValue;
                    }
                    break;
                case UITweenType.CanvasGroupAlpha:
                    CheckAndAddCanvasGroup();
                    showTargetAlpha = AlphaValue;
                    break;
            }
        }

        /// <summary>
        /// 根据类型 设置 目标值
        /// </summary>
        public void UpdateHideValue()
        {

            // Same capture again, writing the hide fields that Hide tweens toward and SetHide
            // jumps to.
            switch (tweenType)
            {

                case UITweenType.uiPosition:
                    hidePosition = GetPositionValue;
                    break;
                case UITweenType.uiRotate:
                    hideAngle = GetRotationValue;
                    break;
                case UITweenType.uiScale:
                    hideScale = GetScaleValue;
                    break;
                case UITweenType.uiRectTransfrom:
                    hideSize = GetUiRectSizeValue;
                    break;
                case UITweenType.uiColor:
                    if ((GetComponent<Graphic>() != null) || (GetComponent<SpriteRenderer>() != null))
                    {
                        hideColor = GetColorValue;
                    }
                    break;
                case UITweenType.CanvasGroupAlpha:
                    CheckAndAddCanvasGroup();
                    hideAlpha = AlphaValue;
                    break;
            }
        }

        /// <summary>
        /// 设置初始显示
        /// </summary>
        /// <param name="list"></param>
        static public void UpdateShowStartValue(List<UITween> list)
        {
            // Null entries are skipped in each list helper here; each instance captures according
            // to its own tweenType.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    list[i].UpdateShowStartValue();
                }
            }
        }
        static public void UpdateTargetValue(List<UITween> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    list[i].UpdateTargetValue();
                }
            }
        }
        static public void UpdateHideValue(List<UITween> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    list[i].UpdateHideValue();
                }
            }
        }

        #endregion 工具按鍵

        #endregion Function
        #endregion Method

        #region Getter Setter
        //对应 动画行为属性值的获取 给予方法
        //Position
        public Vector3 GetPositionValue
        {
            // Reads or writes the same position that the uiPosition tweens drive, so captured
            // values and tweened values always match.
            get
            {
                // When false, the position is taken relative to the anchors, so the same numbers
                // place the object differently after anchor changes.
                if (!isTransfromPosition)
                {
                    return GetRectTrandform().anchoredPosition3D;
                }
                else
                {
                    return this.transform.localPosition;
                }
            }
            set
            {
                if (!isTransfromPosition)
                {
                    GetRectTrandform().anchoredPosition3D = value;
                }
                else
                {
                    this.transform.localPosition = value;
                }
            }
        }

        //不需要锚点的属性 size
        public Vector2 GetUiRectSizeValue
        {
            // Reads and writes the RectTransform sizeDelta that the uiRectTransfrom tweens drive.
            get
            {
                return GetRectTrandform().sizeDelta;
            }
            set
            {
                GetRectTrandform().sizeDelta = value;
            }
        }

        //Rotation
        public Vector3 GetRotationValue
        {
            // localEulerAngles returns each angle in the 0 to 360 range, so a pose entered as -90
            // is captured as 270.
            get
            {
                return this.transform.localEulerAngles;
            }
            set
            {
                this.transform.localEulerAngles = value;
            }
        }

        //Scale
        public Vector3 GetScaleValue
        {
            get
            {
                return this.transform.localScale;
            }
            set
            {
                this.transform.localScale = value;
            }
        }

        //Color
        public Color GetColorValue
        {
            // The component is chosen by isSprite, matching the component the uiColor case tweens.
            get
            {
                if (isSprite == false)
                {
                    return GetImage().color;
                }
                else
                {
                    return GetSpriteRender().color;
                }
            }
            set
            {
                if (isSprite == false)
                {
                    GetImage().color = value;
                }
                else
                {
                    GetSpriteRender().color = value;
                }
            }
        }

        //alpha
        public float AlphaValue
        {
            // Reads the CanvasGroup directly; the Update value tools call CheckAndAddCanvasGroup
            // first so one exists.
            get
            {
                return GetCanvasGroup().alpha;
            }
            set
            {
                GetCanvasGroup().alpha = value;
            }
        }
        #endregion Getter Setter

        #region 序列化枚举
        /// <summary>
        /// 动画类型definition
        /// </summary>
        public enum UITweenType
        {
            /// <summary>
            /// 坐标（local position）
            /// </summary>
            uiPosition,
            /// <summary>
            /// 缩放
            /// </summary>
            uiScale,
            /// <summary>
            /// 欧拉角（local eulerangle）
            /// </summary>
            uiRotate,
            /// <summary>
            /// RectTransform 变化
            /// </summary>
            uiRectTransfrom,
            /// <summary>
            /// 颜色渐变
            /// </summary>
            uiColor,
            /// <summary>
            /// alpha 值渐变
            /// </summary>
            CanvasGroupAlpha
        }
        #endregion 序列化枚举
    }
}
