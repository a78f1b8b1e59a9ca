/*
 * Carries either a text message or a file-progress report to event handlers, and Type tells which
 * constructor built it. Both kinds keep their text in the same field, so Message and FileName
 * return the same string.
 */
using System;

namespace LANNOVIA
{
    public class CryptoEventArgs : EventArgs
    {
        private CryptoEventType type;
        private string message;
        private int fileLength;
        private int filePosition;

        public CryptoEventArgs(string message)
        {
            type = CryptoEventType.Message;
            this.message = message;
        }

        /// <summary>
        /// FileLength and FilePosition stay 0 on message events. Here the file name goes into the
        /// shared message field.
        /// </summary>
        public CryptoEventArgs(string fileName, int fileLength, int filePosition)
        {
            type = CryptoEventType.FileProgress;
            this.fileLength = fileLength;
            this.filePosition = filePosition;
            this.message = fileName;
        }


        public CryptoEventType Type
        {
            get
            {
                return type;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
        }

        public string FileName
        {
            get
            {
                return message;
            }

        }

        public int FileLength
        {
            get
            {
                return fileLength;
            }

        }

        public int FilePosition
        {
            get
            {
                return filePosition;
            }

        }
    }
}
