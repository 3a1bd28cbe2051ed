/*
 * Plays a timeline on a chosen PlayableDirector and hands the camera from VehicleCamera to
 * CinemachineBrain. Update then polls the director's time each frame. When playback nears its end,
 * AfterCutScene restores the camera, hides the talk panel and runs the level's after-cutscene
 * logic. PlayFromTimelines stores the director index and end time that Update and AfterCutScene
 * later read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Managers
{
    public class CutSceneManager : MonoBehaviour
    {
        public List<PlayableDirector> playableDirectors;
        public List<TimelineAsset> timelines;
        public GameObject cam;
        public GameObject m_TalkPanel;
        double currentTime, totalTime;
        int directorindex;
        bool checkingTime;

        private void Update()
        {
            if (checkingTime)
            {
                currentTime = playableDirectors[directorindex].time;
                // The cutscene ends one second early: with a duration of 12.0, it finishes once
                // time reaches 11.0. A duration under one second ends on the first check.
                if (currentTime >= totalTime - 1d)
                {
                    AfterCutScene();
                    // Clearing the flag makes AfterCutScene run once for each play.
                    checkingTime = false;
                }
            }
        }

        public void PlayFromTimelines(int director, int timelineIndex)
        {
            directorindex = director;
            cam.GetComponent<CameraRelated.VehicleCamera>().enabled = false;
            cam.GetComponent<Cinemachine.CinemachineBrain>().enabled = true;
            TimelineAsset timelineAsset;
            // A high index falls back to the last timeline: with 3 timelines, index 5 plays
            // timelines[2].
            if (timelines.Count <= timelineIndex)
            {
                timelineAsset = timelines[timelines.Count - 1];
            }
            else
            {
                timelineAsset = timelines[timelineIndex];
            }
            if (!playableDirectors[director].gameObject.activeInHierarchy)
            {
                playableDirectors[director].gameObject.SetActive(true);
            }
            playableDirectors[director].enabled = true;
            playableDirectors[director].Play(timelineAsset);
            // The duration is read after Play, so it matches the asset just assigned.
            totalTime = playableDirectors[director].duration;
            currentTime = playableDirectors[director].time;
            checkingTime = true;
            
        }

        public void AfterCutScene()
        {
            playableDirectors[directorindex].enabled = false;
            cam.GetComponent<Cinemachine.CinemachineBrain>().enabled = false;
            cam.GetComponent<CameraRelated.VehicleCamera>().enabled = true;
            if (m_TalkPanel.activeInHierarchy)
            {
                m_TalkPanel.SetActive(false);
            }
            LevelManager.instance.lbehaviours.AfterCutSceneLogic();
        }
    }
}
