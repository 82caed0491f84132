/*
 * Builds and models report messages: a builder that lists which anchors are critical, plain
 * design-element descriptions, and a message type with a display marker, specialized as remarks
 * and validations.
 */
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Messages
{
    public static class MessageBuilder
    {
        public static Message StateIncludedAnchors(IEnumerable<PointXY> anchors,IEnumerable<PointXY> critical)
        {
            int index = 0;
            int included = 0;
            string message = "Anchors: ";
            // Anchors are numbered from 1 in enumeration order, and each is looked up in critical
            // with Contains; with three anchors where the second and third are critical the result
            // is "Anchors: {2, 3}", and with none it is "Anchors: {}".
            foreach (PointXY anchor in anchors)
            {
                index += 1;
                if (critical.Contains(anchor))
                {
                    message += included == 0 ? "{" + $"{index}" : $", {index}";
                    included += 1;
                }
            }
            message += included == 0 ? "{}" : "}";

            return new Message() { Statement = message};
        }
    }
    public class DesignElement
    {
        public string Element { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Commentary { get; set; } = string.Empty;

        public string Reference { get; set; } = string.Empty;
    }

    public class Message
    {
        public string DisplayId { get; private set; } = string.Empty;

        public void SetDisplayId(int index)
        {
            // Indexes 0 to 9 map to the circled numerals ① to ⑩, one higher than the index;
            // anything outside that range, such as 12 or -1, is shown as plain digits.
            if (index < 0 || index > 9)
            {
                DisplayId = index.ToString();
                return;
            }
            List<string> circled = new()
            {
                "①","②","③","④","⑤","⑥","⑦","⑧","⑨","⑩"
            };

            DisplayId = circled[index];
        }

        public string Reference { get; set; } = string.Empty;

        public string Statement { get; set; } = string.Empty;
    }

    public class Remark : Message
    {
        public Remark() { }

        public Remark(int id) { SetDisplayId(id); }
    }

    public class Validation : Message
    {
        public ValidationType Type { get; set; }

        public ValidationCode Code { get; set; }

        public bool Ignorable { get; set; } = true;
    }
}
