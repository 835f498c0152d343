/*
 * Flies count copies of coinPrefab from one transform's position to another's with DOTween, along
 * a curved three-point path with random jitter. The coins are parented under this object and
 * destroyed when their tween completes. Enabling the object first removes all its children,
 * leftover coins included.
 */
using DG.Tweening;
using UnityEngine;

namespace UI.Effect
{
    public class CoinMotion : MonoBehaviour
    {
        public GameObject coinPrefab;

        private void OnEnable()
        {
            Clear();
        }

        public void PlayCoins(Transform from, Transform to, int count = 10)
        {
            Vector3 start = from.position;
            Vector3 target = to.position;

            float duration = 0.5f;
            float distance = Vector3.Distance(start, target);
            // The base time grows with distance at 0.5 s per 14 units, so a 28-unit flight gives 1
            // s. ShowTweenMove then adds a random 0 to 1 s per coin.
            duration *= (distance / 14);

            for (int i = 0; i < count; i++)
            {
                float startOffset = Random.Range(-1f, 1f) * 0.5f;
                float midOffset = Random.Range(-1f, 1f) * 0.5f;

                // The first two points get z 0 from the two-argument Vector3 constructor, while
                // the target keeps its own z.
                ShowTweenMove(new Vector3[]
                {
                    new Vector3(start.x + startOffset, start.y),
                    new Vector3((start.x + target.x) / 2 + midOffset, (target.y + start.y) / 2),
                    target,
                }, duration);
            }
        }

        public void ShowTweenMove(Vector3[] path, float time = 0.5f)
        {
            GameObject coin = Instantiate(coinPrefab);
            Transform tran = coin.transform;

            coin.SetActive(true);
            tran.SetParent(this.transform);
            tran.position = path[0];
            tran.localScale = Vector3.one;

            // The coin follows a Catmull-Rom curve through the points and turns to face a point
            // 0.01 further along the path.
            tran.DOPath(path, time + Random.Range(0f, 1f), PathType.CatmullRom, PathMode.Sidescroller2D).
                SetEase(Ease.OutQuad).
                SetLookAt(0.01f).
                OnComplete(()=>
                {
                    Destroy(coin);
                });
        }

        public void Clear()
        {
            Util.Tool.RemoveChildren(this.transform);
        }
    }
}
