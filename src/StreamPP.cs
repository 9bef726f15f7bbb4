/*
 * Serializable set of ObscuredInt values, which the anti-cheat library keeps masked in memory,
 * holding a count, min/max pairs shown in the Inspector with tooltips, and a Donat array.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
[Serializable]
public class StreamPP
{
    [Space]
    [Tooltip("Кол-во подписчиков")]
    public ObscuredInt Podpis;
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
    [Tooltip("Подпишеться")]
    public ObscuredInt PodpisМin;
    [Tooltip("Подпишеться")]
    public ObscuredInt PodpisMax;
    [Space]
    [Tooltip("Донат мин")]
    public ObscuredInt[] Donat;
}
