using UnityEngine;
using Managers;

public class MovieMakerWithPlayerSwtiching : MonoBehaviour
{
    /// <summary>
    /// Records where the level placed the player.
    /// </summary>
    public void SetUpNewPlayer()
    {
        Transform player = LevelManager.instance.m_Player.transform;
        LevelManager.instance.PlayerPosNRot(player.position, player.rotation);
    }
}
