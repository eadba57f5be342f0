/*
 * A member's card as B_Card.SelectUser reads it; with no card, Card_ID stays 0.
 */
using System;

namespace EvreTix.Model
{
    public class M_Card
    {
        public int Card_ID { get; set; }
        public int CardState { get; set; }
        public DateTime CircumscribeTime { get; set; }
        public int VIPType { get; set; }
    }
}
