/*
 * Carries a message type and its text. The copy constructor copies both strings and rejects a null
 * source with ArgumentNullException.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class MessageDTO
    {
        public string MsgType { get; set; }
        public string Text { get; set; }

        public MessageDTO()
        {
                
        }

        public MessageDTO(MessageDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            MsgType = source.MsgType;
            Text = source.Text;
        }
    }
}
