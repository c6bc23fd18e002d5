public class StageNoManager
{
    // クリアで開くステージ. 空きは-1.
    public static int[][] nextStage = {
        new int[] { 1, -1 },
        new int[] { 2, -1 },
        new int[] { 3, -1 },
        new int[] { 4, -1 },
        new int[] { 5, -1 },
        new int[] { 6, -1 },
        new int[] { 7, -1 },
        new int[] { 8, -1 },
        new int[] { 9, -1 },
        new int[] { 10, -1 },
        new int[] { 11, -1 },
        new int[] { 12, -1 },
        new int[] { 13, -1 },
        new int[] { 14, -1 },
        new int[] { 15, -1 },
        new int[] { 16, -1 },
        new int[] { 17, -1 },
        new int[] { 18, -1 },
        new int[] { 19, -1 },
        new int[] { 20, -1 },
        new int[] { 21, -1 },
        new int[] { 22, -1 },
        new int[] { 23, -1 },
        new int[] { 24, -1 },
        new int[] { 25, -1 },
        new int[] { 26, -1 },
        new int[] { 27, -1 },
        new int[] { 28, -1 },
        new int[] { 29, -1 },
        new int[] { -1, -1 },
    };

    // マップのバーがつながる前のステージ. なければ-1.
    public static int[] prevStage = {
        -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28,
    };
}
