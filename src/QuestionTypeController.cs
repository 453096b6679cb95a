/*
 * Loads a question's media and then builds the question with the screen manager that matches its
 * type. CheckType first resets every per-question list and flag, then downloads the support image
 * or sound, and fills three lists with one entry per answer so that index i always matches
 * practiceEntity.answers[i]. Only after all of that does it call BuildQuestion, whose switch hands
 * the entity and the solve state to exactly one type manager. The read-aloud clips are not loaded
 * here; LoadQuestionRead and LoadEnglishQuestionRead fetch them later on request. All downloads
 * share the loadedSprite and loadedClip fields as scratch space, so each caller reads the result
 * right after its yield and before another download starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BalanceType;
using RepeatingType;
using SequenceType;
using SplitDragDropType;
using SplitType;
using TimeType;
using UnityEngine;

/// <summary>
/// Central question loader of the question page. CheckType loads the media the question and its
/// answers name, fills the lists below (indexed by the answer's position in practiceEntity.answers,
/// null where an answer has no such media), then hands the question to the type manager of its
/// questionTypeId, which builds the question and its correct-answer view.
/// </summary>
public class QuestionTypeController : MonoBehaviour
{
    public static QuestionTypeController instance;

    /// <summary>
    /// Clips downloaded for the current question; the page resets it when it starts and when a
    /// question is shown.
    /// </summary>
    public static int audioCount;

    public ClickTypeManager clickTypeManager;
    public OrderTypeManager orderTypeManager;
    public FillNumberManager fillNumberManager;
    public SequenceTypeTemplate sequenceTypeTemplate;
    public DragDropManagerTemplate dragDropManagerTemplate;
    public SplitTypeManager splitTypeManager;
    public SplitDragDropTemplate splitDragDropTemplate;
    public RepeatingTemplate repeatingTemplate;
    public TimeTypeTemplate timeTypeTemplate;
    public BalanceTypeTemplate balanceTypeTemplate;
    public ParenthesesTemplate parenthesesTemplate;
    public ManagerNumberLineType managerNumberLineType;
    public ManagerBlockType managerBlockType;
    public CalendarTypeManager calendarTypeManager;
    public TallyMraksTypeManager tallyMraksTypeManager;
    public CountingTypeManager countingTypeManager;
    public ManagerCompareTemplate managerCompareTemplate;
    public ColoringTypeManager coloringTypeManager;
    public ManagerMatchLineType managerMatchLineType;
    public MultiMediaTemplate multiMediaTemplate;
    public FractionShapeColorTypeManager fractionShapeColorTypeManager;
    public GraphTypeManager graphTypeManager;
    public GridTypeManager gridTypeManager;
    public PicToGraphTypeManager picToGraphTypeManager;
    public HarakatTypeManager harakatTypeManager;
    public LengthTypeManager lengthTypeManager;
    public MoneyTypeManager moneyTypeManager;

    /// <summary>
    /// Where GenerateType.FetchQuestion/FetchCorrect put the built question and correct-answer view
    /// (published as InformationSubscriber.QuestionParent/CorrectQuestionParent in Awake): the new
    /// slot that ShowingQuestionState slides in, and the correct-answer holder.
    /// </summary>
    public GameObject questionParent;
    public GameObject correctQuestionParent;

    /// <summary>Slice sprites of the fraction shapes, named "count-index" (e.g. "4-2").</summary>
    public List<Sprite> shpesStroks = new List<Sprite>();

    public PracticeEntity practiceEntity;

    /// <summary>Resources "AnswerButton/&lt;objectImg&gt;" per answer.</summary>
    public List<Sprite> answersImages = new List<Sprite>();
    /// <summary>The server image named by an answer's objectSound (answers that are not sounds).</summary>
    public List<Sprite> answersImagesAsObjectSound = new List<Sprite>();
    /// <summary>The server clip named by an answer's objectSound (sound answers).</summary>
    public List<AudioClip> answersAudioAsObjectSound = new List<AudioClip>();
    public Sprite questionImageAsSupportDoc;
    public AudioClip questionAudioAsSupportDoc;

    /// <summary>The answers' read-aloud entries, registered by the question controllers.</summary>
    public List<AudioAnswerEntity> audioAnswersEntity = new List<AudioAnswerEntity>();
    /// <summary>Every answer has a read-aloud audio (answerTextAudio).</summary>
    public bool allAnswersHaveAudio;
    /// <summary>The question has freeze answers and every one of them has a read-aloud audio.</summary>
    public bool extensionHasAudio;

    /// <summary>The question read aloud (questionAudio), loaded on demand by LoadQuestionRead.</summary>
    public AudioClip questionRead;
    /// <summary>The English reading (questionEngAudio), loaded on demand by LoadEnglishQuestionRead.</summary>
    public AudioClip questionEnglishRead;

    private Sprite loadedSprite;
    private AudioClip loadedClip;

    private void Awake()
    {
        // Awake runs before any Start, so components that read
        // InformationSubscriber.QuestionParent or CorrectQuestionParent in their own Start already
        // find these holders.
        instance = this;
        InformationSubscriber.QuestionParent = questionParent;
        InformationSubscriber.CorrectQuestionParent = correctQuestionParent;
    }

    /// <summary>
    /// Loads the question's media, then builds it with the manager of its type.
    /// </summary>
    public IEnumerator CheckType(PracticeEntity practiceEntity, SolveQuestionState solveQuestionState)
    {
        // The entity is kept here for LoadQuestionRead and LoadEnglishQuestionRead, and it is also
        // published on InformationSubscriber so controllers built later read the same question.
        this.practiceEntity = practiceEntity;
        InformationSubscriber.practiceEntity = practiceEntity;
        List<EntityAnswers> answers = practiceEntity.answers;

        // New lists are created instead of clearing the old ones, so any reference someone still
        // holds to the previous question's lists keeps its contents while this question fills the
        // new ones.
        answersImages = new List<Sprite>();
        answersImagesAsObjectSound = new List<Sprite>();
        answersAudioAsObjectSound = new List<AudioClip>();
        audioAnswersEntity = new List<AudioAnswerEntity>();
        questionImageAsSupportDoc = null;
        questionAudioAsSupportDoc = null;
        questionRead = null;
        questionEnglishRead = null;

        // The Count check keeps an empty answer list from counting as "all have audio", because
        // TrueForAll returns true on an empty list. For example, three answers with
        // answerTextAudio "a", "b" and "" give false.
        allAnswersHaveAudio = answers.Count > 0 && answers.TrueForAll(a => !string.IsNullOrEmpty(a.answerTextAudio));
        List<EntityAnswers> freezeAnswers = answers.FindAll(a => a.isCorrect == (int)AnswerType.FREEZE_ANSWER);
        // Freeze answers are the ones whose isCorrect equals FREEZE_ANSWER. With no freeze answers
        // the result is false, not true. With two freeze answers it is true only when both have a
        // reading.
        extensionHasAudio = freezeAnswers.Count > 0 && freezeAnswers.TrueForAll(a => !string.IsNullOrEmpty(a.answerTextAudio));

        // The question's own media: a sound or an image named by questionSupportDoc.
        string supportDoc = practiceEntity.question.questionSupportDoc;
        // With an empty support doc, both support fields keep the nulls set above. A media id
        // other than sound or image is also ignored.
        if (!string.IsNullOrEmpty(supportDoc))
        {
            if (practiceEntity.question.questionMediaId == MediaType.SOUND)
            {
                // Yielding the nested enumerator makes the coroutine wait until the download
                // finishes, so loadedClip already holds this clip, or null, on the next line.
                yield return LoadAudio(supportDoc);
                questionAudioAsSupportDoc = loadedClip;
            }
            else if (practiceEntity.question.questionMediaId == MediaType.IMAGE)
            {
                yield return LoadImage(supportDoc);
                questionImageAsSupportDoc = loadedSprite;
            }
        }

        // Each pass adds exactly one entry to each of the three lists, using null when there is
        // nothing. For example, answers [text, sound "x", image "y"] give
        // answersAudioAsObjectSound [null, clipX, null] and answersImagesAsObjectSound [null,
        // null, spriteY].
        foreach (EntityAnswers answer in answers)
        {
            // This is a local Resources lookup, not a download. The name is trimmed first, so a
            // trailing space in objectImg still finds the sprite.
            answersImages.Add(string.IsNullOrEmpty(answer.objectImg)
                ? null
                : Resources.Load<Sprite>(AppConstantServices.IMAGE_IN_RESOURCES_FILE + answer.objectImg.Trim()));

            Sprite imageAsObjectSound = null;
            AudioClip audioAsObjectSound = null;
            if (!string.IsNullOrEmpty(answer.objectSound))
            {
                // Any media id other than SOUND, including text and 0, has its objectSound fetched
                // as an image.
                if (answer.answerMediaId == MediaType.SOUND)
                {
                    yield return LoadAudio(answer.objectSound);
                    audioAsObjectSound = loadedClip;
                }
                else
                {
                    yield return LoadImage(answer.objectSound);
                    imageAsObjectSound = loadedSprite;
                }
            }
            // Both lists get an entry even when the download failed, which keeps them aligned with
            // the answers. A failure just leaves null at that index.
            answersImagesAsObjectSound.Add(imageAsObjectSound);
            answersAudioAsObjectSound.Add(audioAsObjectSound);
        }

        // The question is built only after every download above has finished, and failed downloads
        // do not stop it. The type managers therefore see complete lists.
        BuildQuestion(practiceEntity, solveQuestionState);
    }

    /// <summary>
    /// Registers an answer's read-aloud entry (its object, audio name and index).
    /// </summary>
    public void GetAudioAnswer(AudioAnswerEntity audioAnswer)
    {
        // CheckType replaces this list before BuildQuestion runs, so the entries registered by the
        // controllers it builds belong only to the current question.
        audioAnswersEntity.Add(audioAnswer);
    }

    /// <summary>
    /// questionAudio may name several clips separated by commas; LoadReading joins them into one
    /// clip.
    /// </summary>
    public IEnumerator LoadQuestionRead()
    {
        yield return LoadReading(practiceEntity.question.questionAudio);
        questionRead = loadedClip;
    }

    public IEnumerator LoadEnglishQuestionRead()
    {
        // The result is null when questionEngAudio is empty or none of its pieces could be
        // downloaded.
        yield return LoadReading(practiceEntity.question.questionEngAudio);
        questionEnglishRead = loadedClip;
    }

    private void BuildQuestion(PracticeEntity entity, SolveQuestionState solveState)
    {
        // The int id is cast to QuestionType, and several ids share one manager. For example,
        // ORDER_HORIZONTAL and ORDER_HORIZONTAL_MEDIA both go to orderTypeManager.
        switch ((QuestionType)entity.question.questionTypeId)
        {
            case QuestionType.SHORT_CLICK:
            case QuestionType.LONG_CLICK:
            case QuestionType.VERY_LONG_CLICK:
            case QuestionType.RULER_CLICK:
            case QuestionType.TIME_CLICK:
            case QuestionType.REPEATING_CLICK:
            case QuestionType.OPERATION_VERTICAL_CLICK:
            case QuestionType.OPERATION_REPEATING_PICTUERS:
                clickTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.ORDER_VERTICAL:
            case QuestionType.ORDER_HORIZONTAL:
            case QuestionType.ORDER_HORIZONTAL_MEDIA:
            case QuestionType.ORDER_HORIZONTAL_EXTRA_LINE:
                orderTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.ONE_FILL:
            case QuestionType.EQUEATION_FILL:
            case QuestionType.PARAGRAPH_FILL:
            case QuestionType.MULTI_FILL:
            case QuestionType.TIME_FILL:
            case QuestionType.ONE_AND_MULTI_FRACTION_FILL:
            case QuestionType.REPEATING_FILL:
            case QuestionType.OPERATION_VERTICAL_FILL:
            case QuestionType.Dynamic_Equation_Fill:
            case QuestionType.DIVISION_SENTENCES_FOR_GROUPS:
                fillNumberManager.SetData(this, entity, solveState);
                break;
            case QuestionType.SEQUENCE_TYPE:
                sequenceTypeTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.DRAG_DROP_VERTICAL:
            case QuestionType.DRAG_DROP_HORIZONTAL:
            case QuestionType.DRAG_DROP_DESTIANTION:
            case QuestionType.DRAG_DROP_TIME:
            case QuestionType.DRAG_DROP_COMPARISON:
            case QuestionType.DRAG_DROP_FREEZE_OBJCET:
            case QuestionType.DRAG_DROP_FREEZE_END_OBJECT:
            case QuestionType.DRAG_DROP_FREEZE_FIRST_OBJECT:
            case QuestionType.DRAG_DROP_FREEZE_END_LONG_OBJECT:
            case QuestionType.DRAG_DROP_FREEZE_CHAR_OBJCET:
            case QuestionType.DRAG_DROP_LETTER:
                dragDropManagerTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.SPLIT_CHAR:
            case QuestionType.SPLIT_WORD:
                splitTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.SPLIT_CHAR_DRAG_DROP:
            case QuestionType.SPLIT_WORD_DRAG_DROP:
            case QuestionType.DRAG_DROP_SYLLABLE:
                splitDragDropTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.REPEATING:
            case QuestionType.REPEATING_ONE_CONTAINER:
            case QuestionType.REPEATING_GROUP:
                repeatingTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.CLICK_CLOCK:
            case QuestionType.CLOCK_ROTATE:
            case QuestionType.CLICK_DIGITAL_CLOCK:
            case QuestionType.COMPARE_DIGITAL_ANALOG_CLOCKS:
                timeTypeTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.BALANCE_ONE_WEIGHT:
                balanceTypeTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.PARENTHESES_DRAG:
                parenthesesTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.NUMBER_LINE_TYPE:
            case QuestionType.FILL_NUMBER_LINE_TYPE:
            case QuestionType.OPERATION_FILL_NUMBER_LINE:
            case QuestionType.CLICK_NUMBER_LINE:
            case QuestionType.SELECT_NUMBER_LINE:
                managerNumberLineType.SetData(this, entity, solveState);
                break;
            case QuestionType.BlocksType:
            case QuestionType.BlocksFill:
                managerBlockType.SetData(this, entity, solveState);
                break;
            case QuestionType.Click_Calendar:
            case QuestionType.Click_On_Calendar:
                calendarTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.TALLY_MARKS_TYPE:
                tallyMraksTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.COMPARE_PICTURES:
            case QuestionType.DRAG_DROP_PICTURES:
            case QuestionType.Count_Group_Click:
            case QuestionType.Count_Group_Fill:
            case QuestionType.Complete_Shape_Pattern:
            case QuestionType.MULTI_PICTURE_REPEATING_CLICK:
            case QuestionType.MULTI_PICTURE_REPEATING_FILL:
                countingTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.COMPARE_SIZE:
                managerCompareTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.COLORING_WORD:
                coloringTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.MATCH_LINE:
            case QuestionType.MEDIA_MATCH_LINE:
                managerMatchLineType.SetData(this, entity, solveState);
                break;
            case QuestionType.AUDIO_CLICK_TYPE:
            case QuestionType.IMAGE_CLICK_MEDIA:
            case QuestionType.IMAGE_VERTICAL_CLICK_MEDIA:
            case QuestionType.TEXT_CLICK_MEDIA:
            case QuestionType.TEXT_EXTENSION_MEDIA:
            case QuestionType.TEXT_EXTENSION_MEDIAR:
            case QuestionType.CLEAR_IMAGE_MEDIA:
            case QuestionType.SHORT_CLICK_IMG:
                multiMediaTemplate.SetData(this, entity, solveState);
                break;
            case QuestionType.COLORING_DECIMALS_TEMPLATE:
            case QuestionType.WHOLE_FRACTION_TEMPLATE:
            case QuestionType.DECIMALS_FRACTION_SHAPES_TEMPLATE:
            case QuestionType.FRACTION_SHAPES_TEMPLATE:
                fractionShapeColorTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.GRAPH_FILL_TEMPLATE:
            case QuestionType.GRAPH_CLICK_TEMPLATE:
                graphTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.GRID_COLOR_TEMPLATE:
            case QuestionType.GRID_DRAG_DROP_TEMPLATE:
            case QuestionType.GRID_SYMBOL_LOCATION_TEMPLATE:
            case QuestionType.GRID_LOCATION_TEMPLATE:
                gridTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.PIC_TO_GRAPH_FILL_TEMPLATE:
            case QuestionType.PIC_TO_GRAPH_CLICK_TEMPLATE:
                picToGraphTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.HARAKAT_DIRECTION:
            case QuestionType.HARAKAT_DRAG_DROP_LOCATION:
            case QuestionType.Harakat_1_2:
            case QuestionType.Harakat_3:
                harakatTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.MEASURING_USING_OBJECTS:
            case QuestionType.CENTIMETER_RULAR:
            case QuestionType.DYNAMIC_HEIGHTS_TO_COMPARE:
                lengthTypeManager.SetData(this, entity, solveState);
                break;
            case QuestionType.EQUIVELANT_MONEY_AMOUNTS:
            case QuestionType.PRICE_LISTS:
            case QuestionType.SYMMETRICAL:
                moneyTypeManager.SetData(this, entity, solveState);
                break;
            // An id that no case lists only logs a message. No manager gets SetData, so nothing is
            // built for that question.
            default:
                Debug.Log("No template for question type " + entity.question.questionTypeId);
                break;
        }
    }

    /// <summary>Downloads "&lt;name&gt;.png" from the media server into loadedSprite (null on failure).</summary>
    private IEnumerator LoadImage(string name)
    {
        // The field is cleared first so that a failed download leaves null, not the sprite from
        // the previous call.
        loadedSprite = null;
        // The URL is the image base, then the trimmed name passed through ReplaceAllSpaces, then
        // ".png".
        WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Image + AppConstantServices.ReplaceAllSpaces(name.Trim()) + ".png");
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // The 1×1 texture is only a placeholder, because LoadImageIntoTexture resizes it to
            // the downloaded image's size.
            Texture2D texture = new Texture2D(1, 1);
            www.LoadImageIntoTexture(texture);
            // The sprite covers the whole texture and uses a bottom-left pivot (Vector2.zero). Its
            // name is the trimmed media name.
            loadedSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
            loadedSprite.name = name.Trim();
        }
        else
        {
            Debug.Log("Image " + name + ": " + www.error);
        }
    }

    /// <summary>Downloads "&lt;name&gt;.wav" from the media server into loadedClip (null on failure).</summary>
    private IEnumerator LoadAudio(string name)
    {
        // Like loadedSprite, this is cleared first so a failed download yields null.
        loadedClip = null;
        // The URL is the audio base, then the trimmed and space-replaced name, then ".wav", then
        // an extension query parameter set to wav.
        WWW www = new WWW(AppConstantServices.LOAD_MEDIA_URL_Audio + AppConstantServices.ReplaceAllSpaces(name.Trim()) + ".wav&extension=wav");
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // The clip is requested as 2D and not streamed. audioCount goes up only for downloads
            // that succeed, so it counts clips that actually arrived.
            loadedClip = www.GetAudioClip(false, false, AudioType.WAV);
            audioCount++;
        }
        else
        {
            Debug.Log("Audio " + name + ": " + www.error);
        }
    }

    /// <summary>
    /// A reading is a comma-separated list of clip names; the pieces are joined in order into
    /// loadedClip (null when there is none or none loaded).
    /// </summary>
    private IEnumerator LoadReading(string names)
    {
        List<AudioClip> pieces = new List<AudioClip>();
        if (!string.IsNullOrEmpty(names))
        {
            // RemoveEmptyEntries drops empty pieces, so "q1,,q2" loads two clips. Spaces around a
            // name, as in "q1, q2", are trimmed inside LoadAudio.
            foreach (string name in names.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                yield return LoadAudio(name);
                // A piece that fails to download is skipped, so the reading still plays the pieces
                // that did load.
                if (loadedClip != null)
                {
                    pieces.Add(loadedClip);
                }
            }
        }
        // No pieces give null, and a single piece is returned as it is. Only two or more pieces
        // are merged.
        loadedClip = pieces.Count == 0 ? null : pieces.Count == 1 ? pieces[0] : Join(pieces);
    }

    private static AudioClip Join(List<AudioClip> pieces)
    {
        // The channel count and frequency come from the first piece and are used for the joined
        // clip.
        int channels = pieces[0].channels;
        int samples = 0;
        foreach (AudioClip piece in pieces)
        {
            // GetData fills samples × channels floats per clip, so the total buffer is counted in
            // interleaved values. For example, mono clips of 1000 and 500 samples need 1500
            // floats.
            samples += piece.samples * piece.channels;
        }
        float[] data = new float[samples];
        int offset = 0;
        foreach (AudioClip piece in pieces)
        {
            // Each piece is copied right after the previous one, and offset advances by the length
            // of that piece's buffer, so the order of the pieces is kept.
            float[] buffer = new float[piece.samples * piece.channels];
            piece.GetData(buffer, 0);
            buffer.CopyTo(data, offset);
            offset += buffer.Length;
        }
        // The float count is divided by the channel count to get frames per channel. For example,
        // 2000 floats of stereo data make a 1000-sample clip.
        AudioClip clip = AudioClip.Create("QuestionRead", samples / channels, channels, pieces[0].frequency, false);
        clip.SetData(data, 0);
        return clip;
    }
}
