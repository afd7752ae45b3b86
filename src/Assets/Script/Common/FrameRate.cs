/*
 * Shows frames per second on a sibling TextMeshObject. The text updates at least every 0.5 seconds
 * of real time, so the reading ignores Time.timeScale.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour {
	const float UPDATE_INTERVAL = 0.5f;
 
	TextMeshObject text;
	int frameCount;
	float fps;
	float oldTime;
 
	void Start () {
		text = GetComponent<TextMeshObject>();
		frameCount = 0;
		fps = 0f;
		oldTime = Time.realtimeSinceStartup;
	}
 
	void Update () {
		// 前回のフレーム更新時刻からの経過時間（秒）
		float dTime = Time.realtimeSinceStartup - oldTime;
 
		// タイミング間隔に沿って、フレームレートを計測し、表示用テキストを更新する。
		if (UPDATE_INTERVAL <= dTime) {
			// For example, 31 frames counted over 0.52 seconds gives about 59.62, shown as
			// "FPS:59.62".
			fps = frameCount / dTime;
			text.text = "FPS:" + fps.ToString("F2");
 
			oldTime = Time.realtimeSinceStartup;
			frameCount = 0;
		}
 
		// Counting after the reset puts the current frame in the new window.
		frameCount++;
	}
}
