using System;

namespace XLDelete2
{
    /// <summary>
    /// Represents an alternate file stream on an NTFS filesystem
    /// </summary>
    sealed class AlternateStream
    {
        /// <summary>
        /// Two streams are equal only when the name and the owning collection both match.
        /// </summary>
        private AlternateStreamCollection container;
        internal string Name;
        private long size;

        internal AlternateStream(AlternateStreamCollection container, string name, long size)
        {
            this.container  = container;
            this.Name       = name;
            this.size       = size;
        }

        /// <summary>
        /// The filename of the stream, in the format "containerfile:stream:$DATA"
        /// </summary>
        public override string ToString()
        {
            // For example, container "a.txt" and stream "s" give "a.txt:s:$DATA".
            return string.Format("{1}{0}{2}{0}$DATA", ':', WipeHelpers.GetSourcePath(container), Name);
        }  

        /// <summary>
        /// The handling of stream equality.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is AlternateStream)
            {
                AlternateStream stream = (AlternateStream)other;
                if (stream.Name.Equals(Name)) 
                    return stream.container.Equals(container);
                    
                return false;
            }
            else if (other is string)
            {
                // A string matches only the full "file:stream:$DATA" form, not the bare stream
                // name.
                return ((string)other).Equals(ToString());
            }
            else
                return base.Equals(other);
        } 

        /// <summary>
        /// A string containing the streamname is hashed out to represent this unique item
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing the same string that Equals compares keeps equal streams hashed alike.
            return ToString().GetHashCode();
        }
    }
}
