/*
 * Converts WPF visuals, paginated documents, fixed pages, fixed documents and document sequences
 * to HTML. It saves the object with XamlWriter, passes the XAML text through
 * HtmlFromXamlConverter, and writes the result to the stream given at construction. Every
 * synchronous Write overload ends in SerializeObjectTree, and the overloads without a print ticket
 * forward a null one. The ticket is never read. Every asynchronous write, cancellation and
 * collator request throws NotSupportedException. The four events keep their handlers in private
 * delegate fields.
 */
namespace EvbeRio
{
	using System;
	using System.IO;
	using System.Windows;
	using System.Windows.Xps;
	using System.Windows.Media;
	using System.Windows.Markup;
	using System.Windows.Documents;
	using System.Printing;
	using System.Windows.Documents.Serialization;

	/// <summary>
	/// Serializer writer that saves documents as HTML.
	/// </summary>
	public class HtmlSerializerWriter : SerializerWriter
	{
		/// <summary>
		/// Destination for the HTML text. SerializeObjectTree closes it through the StreamWriter
		/// that wraps it, so one instance serves a single successful Write call.
		/// </summary>
		protected Stream _stream;

		/// <summary>
		/// The stream must be writable. The writer takes ownership of it, because the first Write
		/// closes it.
		/// </summary>
		public HtmlSerializerWriter (Stream stream)
		{
			_stream = stream;
		}

		#region SerializerWriter

		/// <summary>
		/// The Visual overloads serialize the visual object itself, so the HTML reflects its XAML
		/// form rather than rendered output.
		/// </summary>
		public override void Write(Visual visual)
		{
			Write(visual, (PrintTicket)null);
		}

		public override void Write(Visual visual, PrintTicket printTicket)
		{
			SerializeObjectTree(visual);
		}

		/// <summary>
		/// Each asynchronous overload throws NotSupportedException, so callers must use the
		/// synchronous Write overloads.
		/// </summary>
		public override void WriteAsync(Visual visual)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(Visual visual, object userState)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(Visual visual, PrintTicket printTicket)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(Visual visual, PrintTicket printTicket, object userState)
		{
			throw new NotSupportedException();
		}

		public override void Write(DocumentPaginator documentPaginator)
		{
			Write(documentPaginator, (PrintTicket) null);
		}

		/// <summary>
		/// Serializes documentPaginator.Source, the whole source document, rather than walking its
		/// pages. Page size and pagination therefore have no effect on the HTML produced.
		/// </summary>
		public override void Write(DocumentPaginator documentPaginator, PrintTicket printTicket)
		{
			this.SerializeObjectTree(documentPaginator.Source);
		}

		public override void WriteAsync(DocumentPaginator documentPaginator)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(DocumentPaginator documentPaginator, PrintTicket printTicket)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(DocumentPaginator documentPaginator, object userState)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(DocumentPaginator documentPaginator, PrintTicket printTicket, object userState)
		{
			throw new NotSupportedException();
		}

		public override void Write(FixedPage fixedPage)
		{
			Write(fixedPage, (PrintTicket)null);
		}

		public override void Write(FixedPage fixedPage, PrintTicket printTicket)
		{
			this.SerializeObjectTree(fixedPage);
		}

		public override void WriteAsync(FixedPage fixedPage)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedPage fixedPage, PrintTicket printTicket)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedPage fixedPage, object userState)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedPage fixedPage, PrintTicket printTicket, object userState)
		{
			throw new NotSupportedException();
		}

		public override void Write(FixedDocument fixedDocument)
		{
			Write(fixedDocument, (PrintTicket)null);
		}

		public override void Write(FixedDocument fixedDocument, PrintTicket printTicket)
		{
			this.SerializeObjectTree(fixedDocument);
		}

		public override void WriteAsync(FixedDocument fixedDocument)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocument fixedDocument, PrintTicket printTicket)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocument fixedDocument, object userState)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocument fixedDocument, PrintTicket printTicket, object userState)
		{
			throw new NotSupportedException();
		}

		public override void Write(FixedDocumentSequence fixedDocumentSequence)
		{
			Write(fixedDocumentSequence, (PrintTicket)null);
		}

		public override void Write(FixedDocumentSequence fixedDocumentSequence, PrintTicket printTicket)
		{
			this.SerializeObjectTree(fixedDocumentSequence);
		}

		public override void WriteAsync(FixedDocumentSequence fixedDocumentSequence)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocumentSequence fixedDocumentSequence, PrintTicket printTicket)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocumentSequence fixedDocumentSequence, object userState)
		{
			throw new NotSupportedException();
		}

		public override void WriteAsync(FixedDocumentSequence fixedDocumentSequence, PrintTicket printTicket, object userState)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Cancellation and visual collators are not offered either. A caller that batches visuals
		/// through a collator gets NotSupportedException.
		/// </summary>
		public override void CancelAsync()
		{
			throw new NotSupportedException();
		}

		public override SerializerWriterCollator CreateVisualsCollator()
		{
			throw new NotSupportedException();
		}

		public override SerializerWriterCollator CreateVisualsCollator(PrintTicket documentSequencePT, PrintTicket documentPT)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Add and remove lock on the instance so that two threads subscribing at once cannot lose
		/// a handler in the read, combine and write that += performs.
		/// </summary>
		private WritingPrintTicketRequiredEventHandler writingPrintTicketRequiredEventHandler;

		public override event WritingPrintTicketRequiredEventHandler WritingPrintTicketRequired
		{
			add
			{
				lock (this)
				{
					this.writingPrintTicketRequiredEventHandler += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.writingPrintTicketRequiredEventHandler -= value;
				}
			}
		}

		private WritingProgressChangedEventHandler writingProgressChangedEventHandler;

		public override event WritingProgressChangedEventHandler WritingProgressChanged
		{
			add
			{
				lock (this)
				{
					this.writingProgressChangedEventHandler += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.writingProgressChangedEventHandler -= value;
				}
			}
		}

		private WritingCompletedEventHandler writingCompletedEventHandler;

		public override event WritingCompletedEventHandler WritingCompleted
		{
			add
			{
				lock (this)
				{
					this.writingCompletedEventHandler += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.writingCompletedEventHandler -= value;
				}
			}
		}

		private WritingCancelledEventHandler writingCancelledEventHandler;
		
		public override event WritingCancelledEventHandler WritingCancelled
		{
			add
			{
				lock (this)
				{
					this.writingCancelledEventHandler += value;
				}
			}
			remove
			{
				lock (this)
				{
					this.writingCancelledEventHandler -= value;
				}
			}
		}

		#endregion SerializerWriter

		#region Private Section

		/// <summary>
		/// Protected and virtual, so a subclass can replace how the object tree becomes text. An
		/// exception from XamlWriter.Save or from the converter propagates after the finally block
		/// has closed the writer and the stream.
		/// </summary>
		protected virtual void SerializeObjectTree(object objectTree)
		{
			// Uses StreamWriter's default UTF-8 encoding. Closing the writer in the finally block
			// flushes its buffer and closes _stream as well.
			TextWriter tw = new StreamWriter(_stream);
			try
			{
				// The whole HTML text is built in memory before anything is written, so a
				// conversion failure leaves the stream empty.
				string htmlText = HtmlFromXamlConverter.ConvertXamlToHtml(XamlWriter.Save(objectTree));
				tw.Write(htmlText);
			}
			finally
			{
				if(tw != null)
					tw.Close();
			}
		}

		#endregion Private Section
	}
}
