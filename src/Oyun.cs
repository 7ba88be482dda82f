/*
 * Holds a static player-arrow count that arrow objects decrement when they are destroyed.
 */
using UnityEngine;

public static class Oyun
{
    public static int OyuncuOkSayisi { get; set; } // Class da bulunan ok sayısını almyıoruz 
}
