/*
 * A plain serializable row of ObscuredInt settings: a VideoInt count plus min and max pairs for
 * views, subscribers, unsubscriptions, likes and dislikes. MenuScene adds eight of them to
 * YoutubeScript.PPY, each pair scaled by the square of the row number.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
[Serializable]
public class PPYoutube
{
    [Space]
    [Tooltip("Кол-во видео")]
    public ObscuredInt VideoInt;
    [Space]
    [Tooltip("ПросмотрыМин")]
    public ObscuredInt ProsmotriMin;
    [Tooltip("ПросмотрыМакс")]
    public ObscuredInt ProsmotriMax;
    [Space]
    [Tooltip("ПодписчикиМин")]
    public ObscuredInt PodpiskiMin;
    [Tooltip("ПодписчикиМакс")]
    public ObscuredInt PodpiskiMax;
    [Space]
    [Tooltip("ОтпискиМин")]
    public ObscuredInt ОtpisMin;
    [Tooltip("Отписки макс")]
    public ObscuredInt ОtpisMax;
    [Space]
    [Tooltip("ЛайкиМин")]
    public ObscuredInt LikeMin;
    [Tooltip("ЛайкиМакс")]
    public ObscuredInt LikeMax;
    [Space]
    [Tooltip("ДизлайкиМин")]
    public ObscuredInt DisLikeMin;
    [Tooltip("ДизлайкиМакс")]
    public ObscuredInt DisLikeMax;
}
