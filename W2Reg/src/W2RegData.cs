/*
 * Plain data holders that pair a display name with an enum value and an index N for digital
 * sources and destinations. A destination may also carry channel items, which its four-argument
 * constructor copies into a lookup from channel number to name.
 */
using System;
using System.Collections.Generic;
using Branelor.Usb;

namespace W2Reg
{
    public class DestinationItem
    {
        public Int32 Channel;
        public string Name;

        public DestinationItem(int channel, string name)
        {
            this.Channel = channel;
            this.Name = name;
        }
    }

    public class DigitalDestination
    {
        public string Name;
        public DigitalTargetEnumNet Target;
        public int N;
        public DestinationItem[] Channels;
        /// <summary>
        /// Filled only by the four-argument constructor; after the three-argument one it stays
        /// empty and Channels stays null.
        /// </summary>
        public Dictionary<int, string> ChannelsDict = new Dictionary<int, string>();

        public DigitalDestination(string name, DigitalTargetEnumNet target, int n)
        {
            this.Name = name;
            this.Target = target;
            this.N = n;
        }

        public DigitalDestination(string name, DigitalTargetEnumNet target, int n, DestinationItem[] channels)
        {
            this.Name = name;
            this.Target = target;
            this.N = n;
            this.Channels = channels;
            // channels must be non-null, and Dictionary.Add throws ArgumentException if two items
            // share a Channel number, so each number may appear only once.
            for (int i = 0; i < this.Channels.Length; i++)
            {
                this.ChannelsDict.Add(this.Channels[i].Channel, this.Channels[i].Name);                
            }
        }
    }

    public class DigitalSource
    {
        public string Name;
        public W2100DigitalSourceEnumNet Source;
        public int N;

        public DigitalSource(string name, W2100DigitalSourceEnumNet source, int n)
        {
            this.Name = name;
            this.Source = source;
            this.N = n;
        }

        /// <summary>
        /// Joins the name and N with one space, so Name "In" and N 3 give "In 3".
        /// </summary>
        public override string ToString()
        {
            return this.Name + " " + this.N.ToString();
        }
    }
}
