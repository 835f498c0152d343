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

            float dis_1_2 = 0.5f;
            float distance = Vector3.Distance(start, target);
            // Base duration scales with distance as 0.5 * distance / 14: 14 units gives 0.5 s and
            // 28 gives 1 s. ShowTweenMove adds up to 1 s more per coin.
            dis_1_2 *= (distance / 14);

            for (int i = 0; i < count; i++)
            {
                float y_offset = Random.Range(-1f, 1f) * 0.5f;
                float x_offset = Random.Range(-1f, 1f) * 0.5f;

                // The start point and the midpoint are each shifted by up to 0.5 in x. Both take z
                // 0, and only the target keeps its own z.
                ShowTweenMove(new Vector3[]
                {
                    new Vector3(start.x + y_offset, start.y),
                    new Vector3((start.x + target.x) / 2 + x_offset, (target.y + start.y) / 2),
                    target,
                }, dis_1_2);
            }
        }

        public void ShowTweenMove(Vector3[] path, float time = 0.5f)
        {
            GameObject show = Instantiate(coinPrefab);
            Transform tran = show.transform;

            show.SetActive(true);
            tran.SetParent(this.transform);
            tran.position = path[0];
            tran.localScale = Vector3.one;

            tran.DOPath(path, time + Random.Range(0f, 1f), PathType.CatmullRom, PathMode.Sidescroller2D).
                SetEase(Ease.OutQuad).
                SetLookAt(0.01f).
                OnComplete(()=>
                {
                    Destroy(show);
                });
        }

        public void Clear()
        {
            Util.Tool.RemoveChildren(this.transform);
        }
    }
}
