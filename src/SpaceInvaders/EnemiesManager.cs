/*
 * Keeps in ratio the share of its enemies (its children at the start) destroyed so far, and fires
 * an enemy bullet from a random remaining enemy every fireInterval seconds.
 */
using System.Collections.Generic;
using UnityEngine;
namespace SpaceInvaders {
public class EnemiesManager : MonoBehaviour
{
    public static EnemiesManager instance;
    public float ratio;
    [SerializeField] private EnemyBullet enemyBulletPrefab;
    [SerializeField] private float fireInterval = 1f;
    private readonly List<GameObject> _enemies = new List<GameObject>();
    private int _total;
    private float _timer;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
            _enemies.Add(transform.GetChild(i).gameObject);
        _total = _enemies.Count;
    }

    void Update()
    {
        _enemies.RemoveAll(enemy => enemy == null);
        ratio = _total == 0 ? 0 : 1f - (float)_enemies.Count / _total;
        _timer += Time.deltaTime;
        if (_timer < fireInterval || _enemies.Count == 0) return;
        _timer = 0;
        GameObject shooter = _enemies[Random.Range(0, _enemies.Count)];
        Instantiate(enemyBulletPrefab, shooter.transform.position, Quaternion.identity);
    }
}

}
