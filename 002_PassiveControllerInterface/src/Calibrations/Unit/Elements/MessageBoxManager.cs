/*
 * Loads a JSON object of named message entries, then shows them or looks them up by key.
 * LoadMessages must run first and replaces the whole table; Show and GetMessage throw
 * InvalidOperationException until it has. Show turns the entry's Buttons and Icon text into
 * MessageBox enums, while GetMessage maps the icon to a log level without showing anything.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public static class MessageBoxManager
    {
        private static Dictionary<string, MessageBoxConfig> _messages;

        public static void LoadMessages(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("MessageBox config file not found.", filePath);
            }

            var json = File.ReadAllText(filePath);
            // The JSON must be an object whose property names are the keys and whose values match
            // MessageBoxConfig.
            _messages = JsonConvert.DeserializeObject<Dictionary<string, MessageBoxConfig>>(json);
        }

        public static DialogResult Show(string key, params object[] args)
        {
            if (_messages == null)
            {
                throw new InvalidOperationException("Messages not loaded. Call LoadMessages() first.");
            }

            if (_messages.TryGetValue(key, out var messageConfig))
            {
                string message = messageConfig.Message;

                // Check if the first argument is a List<string>
                if (args != null && args.Length > 0)
                {
                    // Only args[0] is used, and it replaces the configured text rather than
                    // filling placeholders; a list ["A","B"] shows "A, B". Further arguments are
                    // ignored.
                    if (args[0] is List<string> list)
                    {
                        // Join the list into a comma-separated string
                        message = string.Join(", ", list);
                    }
                    else
                    {
                        // Otherwise, just use the first argument as the message
                        message = args[0].ToString();
                    }
                }

                // Enum.Parse takes member names from the entry, such as OK or YesNo, and throws
                // ArgumentException for text that names no member.
                return MessageBox.Show(message, messageConfig.Title,
                    (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), messageConfig.Buttons),
                    (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), messageConfig.Icon));
            }

            throw new KeyNotFoundException($"Message key '{key}' not found in configuration.");
        }


        /// <summary>
        /// Unlike Show, an unknown key returns false with an empty message and Info level rather
        /// than throwing.
        /// </summary>
        public static bool GetMessage(string key, out string message, out LogLevel level)
        {
            message = string.Empty;
            level = LogLevel.Info;

            if (_messages == null)
            {
                throw new InvalidOperationException("Messages not loaded. Call LoadMessages() first.");
            }

            if (_messages.TryGetValue(key, out var messageConfig))
            {
                message = messageConfig.Message;

                // Map MessageBoxIcon to LogLevel
                var icon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), messageConfig.Icon);
                // MessageBoxIcon has aliases, so entries written as Information, Warning, Error or
                // Stop land on the Asterisk, Exclamation and Hand cases.
                switch (icon)
                {
                    case MessageBoxIcon.None:
                    case MessageBoxIcon.Question:
                    case MessageBoxIcon.Asterisk:
                        level = LogLevel.Info;
                        break;
                    case MessageBoxIcon.Exclamation:
                        level = LogLevel.Warning;
                        break;
                    case MessageBoxIcon.Hand:
                        level = LogLevel.Error;
                        break;
                    default:
                        level = LogLevel.Info;
                        break;
                }

                return true;
            }

            return false;
        }


    }
}
