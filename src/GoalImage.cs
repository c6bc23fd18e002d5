/*
 * Moves the goal image between its own spot and a stage position with an ease-out, then raises
 * OnEndMove. All state except moveTime is static, so the last instance to run Start owns the
 * sprite and child that the static calls change. Callers set positions with SetStagePosition, call
 * an initialize method to show the image, then call MoveToStage or MoveToGoal.
 */
using UnityEngine;
using System;

public class GoalImage : MonoBehaviour
{
    static Vector3      originalPosition        = new Vector3();            // この位置に表示
    static Vector3      stageOriginalPosition   = new Vector3();            // オリジナルの位置
    static Vector3      stageJumpingPosition    = new Vector3();            // ジャンプしたときの位置
    static TargetImage  targetImage = null;                                 // 子供のTargetImage
    static SpriteRenderer sprite    = null;                                 // スプライトのポインタ(色を変えたい)
    static bool         bMoveToStage    = false;                            // ステージに移動中
    static bool         bMoveToGoal     = false;                            // ゴールに移動中
    static float        time;                                               // 時間格納用
    float               moveTime;                                           // 移動完了時間

    // 移動が終わったときに呼ばれる
    public event Action OnEndMove = () => { return; };
    
    // 初期化関数
    void Start()
    {
        // 初期位置保存
        originalPosition = transform.position;

        // 子供のを取る
        targetImage = GetComponentInChildren<TargetImage>();
        
        //スプライトポインタ取得
        sprite = GetComponent<SpriteRenderer>();
        // The image starts fully transparent until MoveToStageInitialize or MoveToGoalInitialize.
        Color c = sprite.color;
        c.a = 0;
        sprite.color = c;

        // 動作中フラグoff
        bMoveToStage = false;
        bMoveToGoal = false;

        // 移動完了時間初期化
        moveTime = 1;

        // 子供を消す
        targetImage.gameObject.SetActive(false);
    }

    // 更新関数
    void Update() 
    {
        // どちらの処理もされていない場合はなにもしない
        if( bMoveToStage == false && bMoveToGoal == false )
            return;

        //変位時間に加算
        time += Time.deltaTime;
        // moveTime is 1, so t counts seconds since the last MoveToStage or MoveToGoal call.
        float t = time / moveTime;

        // 最大は1
        if( t > 1 )
        {
            t = 1;
        }
        // u = 2t - t² eases out: t of 0.5 gives 0.75, and the motion slows to a stop at t of 1.
        float u = -(t*t)+2*t;

        // ステージに行く場合
        if( bMoveToStage )
        {
            // 減速しながら移動する
            transform.position = Vector3.Lerp(originalPosition, stageOriginalPosition, u);
        }
        // ゴールに戻る場合
        else if( bMoveToGoal )
        {                    
            // 減速しながら移動する
            transform.position = Vector3.Lerp(stageJumpingPosition, originalPosition, u);
        }   
            
        // もう終わっている場合
        if( t >= 1 )
        {
            // 動作し終わった
            bMoveToStage = false;
            // Clearing both flags stops further movement, so OnEndMove fires once per finished
            // move.
            bMoveToGoal  = false;

            // 完了なら呼ぶ
            OnEndMove();
        }
    }

    // 設定開始
    public static void SetStagePosition( Vector3 originalPos, Vector3 jumpingPos )
    {
        // Only stores the positions; nothing moves until MoveToStage or MoveToGoal starts the
        // clock.
        stageOriginalPosition   = originalPos;
        stageJumpingPosition    = jumpingPos;
    }
    
    // 表示アルファを1に
    static void ImageVisualize()
    {
        Color c = sprite.color;
        c.a = 1;
        sprite.color = c;
    }
    
    // 表示アルファを0に
    public static void ImageInvisualize()
    {
        // Only hides the image; a move already in progress keeps running.
        Color c = sprite.color;
        c.a = 0;
        sprite.color = c;

        // 子供を消す
        targetImage.gameObject.SetActive(false);
    }
    
    //ステージに行くときの初期化処理
    public static void MoveToStageInitialize()
    {
        ImageVisualize();

        // 子供を出す
        targetImage.gameObject.SetActive(true);
    }

    //ゴールに戻るときの初期化処理
    public void MoveToGoalInitialize()
    {
        // The return trip starts from the jump position, so the first frame of the lerp does not
        // snap.
        transform.position = stageJumpingPosition;
        ImageVisualize();

        // 子供を消す
        targetImage.gameObject.SetActive( false );
    }
    
    
    // ステージに移動開始したい場合
    public static void MoveToStage()
    {
        // Resetting the shared clock restarts any move in progress, and if both flags end up set,
        // the stage move takes precedence.
        time = 0;
        bMoveToStage = true;
    }

    // ゴールに移動開始したい場合
    public static void MoveToGoal()
    {
        time = 0;
        bMoveToGoal = true;
    }

}
